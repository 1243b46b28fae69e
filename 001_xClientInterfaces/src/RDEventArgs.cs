/*
 * Event data whose string value is exposed again as Service.
 */
namespace xClientInterfaces
{
    public class RDEventArgs: ResultEventArgs<string> 
    {
        public RDEventArgs(string service) : base(service) { }
        public string Service => Value;
    }
}
