/*
 * Groups recipient addresses into three sets, one each for To, CC and BCC. Methods pick a set
 * through eAddresseeType, and unknown types yield false. Each set ignores duplicates within
 * itself, but one address may sit in several kinds; HasDuplicatesBetweenTypes detects that, and
 * ToDistinctList collapses it. Concat and Clone always build fresh sets, while the HashSet
 * constructor stores the caller's sets as given.
 */
using DesktopApp.Enums;
using DesktopApp.Utils;
using System.Collections.Generic;
using System.Linq;

namespace DesktopApp.Structs
{
    internal class eRecipientContainer : System.ICloneable
    {
        internal eRecipientContainer()
        {
            To  = new HashSet<string>();
            BCC = new HashSet<string>();
            CC  = new HashSet<string>();
        }

        /// <summary>
        /// The lists are copied into new sets, so duplicates collapse: ["a","a","b"] becomes {a,b}.
        /// A null list throws from the HashSet constructor.
        /// </summary>
        internal eRecipientContainer(List<string> _To, List<string> _BCC, List<string> _CC)
            : this(new HashSet<string>(_To), new HashSet<string>(_BCC), new HashSet<string>(_CC))
        {
        }

        /// <summary>
        /// Passed sets are kept by reference, not copied, so later changes by the caller show
        /// through. A null set is replaced by an empty one.
        /// </summary>
        internal eRecipientContainer(HashSet<string> _To = null, HashSet<string> _BCC = null, HashSet<string> _CC = null)
        {
            To  = _To  ?? new HashSet<string>();
            BCC = _BCC ?? new HashSet<string>();
            CC  = _CC  ?? new HashSet<string>();
        }

        internal HashSet<string> To
        {
            get;
            set;
        }

        internal HashSet<string> BCC
        {
            get;
            set;
        }

        internal HashSet<string> CC
        {
            get;
            set;
        }

        internal void Clear()
        {
            To.Clear();
            BCC.Clear();
            CC.Clear();
        }

        /// <summary>
        /// Returns false when the address is already in that kind or the type is unknown. Other
        /// kinds are not checked. Sets built here use the default, case-sensitive string comparer.
        /// </summary>
        internal bool Add(string _addresse, eAddresseeType _type)
        {
            switch (_type)
            {
            case eAddresseeType.TO:
                return To.Add(_addresse);
            case eAddresseeType.BCC:
                return BCC.Add(_addresse);
            case eAddresseeType.CC:
                return CC.Add(_addresse);
            default:
                return false;
            }
        }

        /// <summary>
        /// Removes the address from all three kinds. An address that is absent anywhere is simply
        /// skipped.
        /// </summary>
        internal void RemoveAll(string _addresse)
        {
            To.Remove(_addresse);
            BCC.Remove(_addresse);
            CC.Remove(_addresse);
        }

        internal bool Remove(string _addresse, eAddresseeType _type)
        {
            switch (_type)
            {
            case eAddresseeType.TO:
                return To.Remove(_addresse);
            case eAddresseeType.BCC:
                return BCC.Remove(_addresse);
            case eAddresseeType.CC:
                return CC.Remove(_addresse);
            default:
                return false;
            }
        }

        internal bool Contains(string _addresse, eAddresseeType _type)
        {
            switch (_type)
            {
            case eAddresseeType.TO:
                return To.Contains(_addresse);
            case eAddresseeType.BCC:
                return BCC.Contains(_addresse);
            case eAddresseeType.CC:
                return CC.Contains(_addresse);
            default:
                return false;
            }
        }

        /// <summary>
        /// Kinds are checked in the order To, CC, BCC, and the first hit wins, so an address in
        /// both CC and BCC reports CC. On a miss, _type is set to TO only as a filler, so read the
        /// return value first.
        /// </summary>
        internal bool Contains(string _addressee, out eAddresseeType _type)
        {
            if (To.Contains(_addressee))
            {
                _type = eAddresseeType.TO;
                return true;
            }
            if (CC. Contains(_addressee))
            {
                _type = eAddresseeType.CC;
                return true;
            }
            else if (BCC.Contains(_addressee))
            {
                _type = eAddresseeType.BCC;
                return true;
            }
            _type = eAddresseeType.TO;
            return false;
        }

        internal bool IsEmpty()
        {
            return eListUtils.IsEmpty(To) && eListUtils.IsEmpty(BCC) && eListUtils.IsEmpty(CC);
        }

        internal bool Any()
        {
            return !IsEmpty();
        }

        /// <summary>
        /// A single seen-set spans all three kinds. Because no kind holds duplicates within itself,
        /// a repeat can only come from another kind. For example, with To {a} and CC {a}, the
        /// method returns true while scanning CC.
        /// </summary>
        internal bool HasDuplicatesBetweenTypes()
        {
            HashSet<string> set = new HashSet<string>();
            List<HashSet<string>> list = new List<HashSet<string>>
            {
                To, CC, BCC
            };
            foreach (HashSet<string> item in list)
            {
                foreach (string email in item)
                {
                    if (set.Contains(email))
                    {
                        return true;
                    }
                    set.Add(email);
                }
            }
            return false;
        }

        /// <summary>
        /// Builds per-kind unions in new sets and leaves both inputs unchanged. For example, To
        /// {a,b} with To {b,c} gives {a,b,c}. A null argument gives a copy of this container.
        /// </summary>
        internal eRecipientContainer Concat(eRecipientContainer _second)
        {
            return (null != _second)
                ? new eRecipientContainer(
                    new HashSet<string>(To.Concat(_second.To)),
                    new HashSet<string>(BCC.Concat(_second.BCC)),
                    new HashSet<string>(CC.Concat(_second.CC))
                  )
                : (Clone() as eRecipientContainer)
            ;
        }

        public List<string> ToDistinctList()
        {
            // Removes addresses repeated across kinds: To {a} with CC {a,b} gives two entries.
            // Order follows To, BCC, CC, but order within each set is not defined.
            return To.Concat(BCC).Concat(CC).Distinct().ToList();
        }

        public object Clone()
        {
            // Copies each set, so changing the clone's sets leaves this container unchanged.
            return new eRecipientContainer(new HashSet<string>(To), new HashSet<string>(BCC), new HashSet<string>(CC));
        }

        public override bool Equals(object _obj)
        {
            eRecipientContainer eR = _obj as eRecipientContainer;
            if (null == eR)
            {
                return false;
            }
            if (ReferenceEquals(this, eR))
            {
                return true;
            }
            // Each kind is compared as a set, ignoring order, using this container's set
            // comparers.
            if (!To.SetEquals(eR.To))
            {
                return false;
            }
            if (!BCC.SetEquals(eR.BCC))
            {
                return false;
            }
            if (!CC.SetEquals(eR.CC))
            {
                return false;
            }
            return true;
        }
    }
}
