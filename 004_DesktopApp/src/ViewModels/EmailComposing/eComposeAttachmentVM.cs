/*
 * Holds one attachment of an email being composed, for a bound view: its path, display name, size,
 * id, upload percentage and upload state. Setting State also rebuilds StateUid, a text key made
 * from the state's name.
 */
using MVVM;
using xClientInterfaces;

namespace DesktopApp.ViewModels.EmailComposing
{
    internal class eComposeAttachmentVM : eBaseVM
    {
        internal const int EMPTY_ID = -1;

        public eComposeAttachmentVM(string _pathName, string _displayName, ulong _size)
        {
            // If either name is null, the object keeps its defaults, so Id stays 0 rather than
            // EMPTY_ID.
            if (_pathName == null || _displayName == null || _size < 0)
                return;

            PathName = _pathName;
            DisplayName = _displayName;
            Size = _size;

            Id = EMPTY_ID;
        }

        public string PathName { get; }
        public int Id { get; set; }
        public string DisplayName { get => fileName; private set => SetProperty(ref fileName, value); }
        public ulong Size { get => size; private set => SetProperty(ref size, value); }
        /// <summary>
        /// Values above 100 are stored as 100. The notification is raised even when the value is
        /// unchanged.
        /// </summary>
        public uint UploadRate { get => uploadRate; set { uploadRate = value < 0 ? 0 : (value > 100 ? 100 : value); OnPropertyChanged("UploadRate"); } }
        public eAttachmentUploadState State { get => state; set { state = value; UpdateStateUid(); OnPropertyChanged("State"); } }
        public string StateUid { get => stateUid; private set => SetProperty(ref stateUid, value); }



        void UpdateStateUid()
        {
            // For UNKNOWN the previous key is kept. Otherwise the enum member's name is appended,
            // so a state named X gives ComposeAttachmentProcess_X.
            if (State != eAttachmentUploadState.UNKNOWN)
                StateUid = "ComposeAttachmentProcess_" + State;
        }

        string fileName;
        ulong size;
        uint uploadRate;
        eAttachmentUploadState state;
        string stateUid;
    }

}
