namespace xClientWithEmailTyp
{
    public interface iLogger
    {
        void Info(string message, params object[] args);
        void Info(string message);
        void Trace(string message, params object[] args);
        void Trace(string message);
    }

    public interface iLogManager
    {
        iLogger GetLogger(eLogTypes type, int index);
        iLogger GetLogger(eLogTypes type);
    }
}
