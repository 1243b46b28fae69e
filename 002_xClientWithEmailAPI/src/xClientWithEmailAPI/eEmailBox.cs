/*
 * Holds a display name and address for one mailbox and formats them as display text: with Name
 * "Ann" and Address "a@x", ToString gives "Ann <a@x>", and with an empty Name just "a@x".
 */
namespace xClientWithEmailAPI {
   using global::xClientInterfaces;
   
   
   internal class eEmailBox : global::xClientInterfaces.iEmailBox {
      
      private string name;
      
      private string address;
      
      public eEmailBox(string name, string address) {
         this.Name = name;
         this.Address = address;
      }
      
      public override string ToString() {
         string fmt;
         // Name must not be null here, since its Length is read; an empty name drops the angle
         // brackets.
         if ((this.Name.Length == 0)) {
            fmt = "{0}{1}";
         }
         else {
            fmt = "{0} <{1}>";
         }
         return string.Format(fmt, this.Name, this.Address);
      }
      
      public virtual string Name {
         get {
            return this.name;
         }
         set {
            this.name = value;
         }
      }
      
      public virtual string Address {
         get {
            return this.address;
         }
         set {
            this.address = value;
         }
      }
   }
}
