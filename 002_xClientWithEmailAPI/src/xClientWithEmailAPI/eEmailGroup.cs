/*
 * Holds a group name and a sequence of mailboxes and renders them as one display string, joining
 * each mailbox's own ToString text with semicolons and wrapping the list in angle brackets after a
 * non-empty name.
 */
namespace xClientWithEmailAPI {
   using System.Collections.Generic;
   using global::xClientInterfaces;
   
   
   internal class eEmailGroup : global::xClientInterfaces.iEmailGroup {
      
      private string name;
      
      private System.Collections.Generic.IEnumerable<xClientInterfaces.iEmailBox> addresses;
      
      public eEmailGroup(string name, System.Collections.Generic.IEnumerable<xClientInterfaces.iEmailBox> addresses) {
         this.Name = name;
         this.Addresses = addresses;
      }
      
      public override string ToString() {
         System.Collections.Generic.IEnumerator<xClientInterfaces.iEmailBox> enumerator;
         // With boxes "Ann <a@x>" and "b@y" the loop builds "Ann <a@x>; b@y"; an empty sequence
         // leaves str empty, and a null Addresses throws on GetEnumerator.
         string str = "";
         enumerator = this.Addresses.GetEnumerator();
         try {
            while (enumerator.MoveNext()) {
               string fmt;
               xClientInterfaces.iEmailBox emailBox = enumerator.Current;
               if ((str.Length == 0)) {
                  fmt = "{0}";
               }
               else {
                  fmt = "; {0}";
               }
               str = (str + string.Format(fmt, emailBox));
            }
         }
         finally {
            if ((enumerator != null)) {
               enumerator.Dispose();
            }
         }
         string fmt1;
         // With Name "Team" the result is "Team <Ann <a@x>; b@y>", or "Team <>" when there are no
         // boxes; an empty name yields the joined list alone.
         if ((this.Name.Length == 0)) {
            fmt1 = "{0}{1}";
         }
         else {
            fmt1 = "{0} <{1}>";
         }
         string result = string.Format(fmt1, this.Name, str);
         return result;
      }
      
      public virtual string Name {
         get {
            return this.name;
         }
         set {
            this.name = value;
         }
      }
      
      public virtual System.Collections.Generic.IEnumerable<xClientInterfaces.iEmailBox> Addresses {
         get {
            return this.addresses;
         }
         set {
            this.addresses = value;
         }
      }
   }
}
