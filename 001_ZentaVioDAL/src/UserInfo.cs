/*
 * Holds one user account record (name, password, level, creator and creation time) as an object
 * that views can bind to. Each setter stores the value and raises PropertyChanged with the
 * property's name, but only when the new value differs from the stored one. SqlDataManager keeps a
 * shared collection of these objects, and ToString yields the user name.
 */
using System.ComponentModel;

namespace ZentaVio.DAL
{
    public class UserInfo : INotifyPropertyChanged
    {
        private string _UserName;
        private string _UserPWD;
        private int _UserLevel;
        private string _CreateUser;
        private string _CreateTime;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Checks for subscribers before raising, since invoking a null event delegate would throw.
        /// </summary>
        private void onPropertyChanged(object sender, string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(sender, new PropertyChangedEventArgs(propertyName));
            }
        }

        public string UserName
        {
            get { return _UserName; }
            set
            {
                if (_UserName != value)
                {
                    _UserName = value;
                    onPropertyChanged(this, "UserName");
                }
            }
        }

        public string UserPWD
        {
            get { return _UserPWD; }
            set
            {
                if (_UserPWD != value)
                {
                    _UserPWD = value;
                    onPropertyChanged(this, "UserPWD");
                }
            }
        }

        public int UserLevel
        {
            get { return _UserLevel; }
            set
            {
                // UserLevel has no range check; any int is stored and announced.
                if (_UserLevel != value)
                {
                    _UserLevel = value;
                    onPropertyChanged(this, "UserLevel");
                }
            }
        }

        public string CreateUser
        {
            get { return _CreateUser; }
            set
            {
                if (_CreateUser != value)
                {
                    _CreateUser = value;
                    onPropertyChanged(this, "CreateUser");
                }
            }
        }

        public string CreateTime
        {
            get { return _CreateTime; }
            set
            {
                // CreateTime is a string, so the setter compares text rather than moments: two
                // spellings of the same time count as a change.
                if (_CreateTime != value)
                {
                    _CreateTime = value;
                    onPropertyChanged(this, "CreateTime");
                }
            }
        }

        public override string ToString()
        {
            // Returns the user name, so a list showing these objects without a template shows that
            // name; it is null if the name was never set.
            return UserName;
        }
    }
}
