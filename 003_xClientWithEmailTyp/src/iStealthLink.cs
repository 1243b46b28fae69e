using System;

namespace xClientWithEmailTyp
{
    public interface iStealthLink : IDisposable
    {
        Boolean IsValid();
        String Value { get; }
        String ServiceName { get; }
    }
}
