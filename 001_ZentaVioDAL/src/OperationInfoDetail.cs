/*
 * Holds one operation-log entry (log number, login name, time and content) as an object that views
 * can bind to. Each property setter stores a new value and raises PropertyChanged with that
 * property's name, but does nothing when the value is unchanged, so bound views refresh only on
 * real changes. The time is kept as a string, not parsed.
 */
using System.ComponentModel;

namespace ZentaVio.DAL
{
    public class OperationInfoDetail : INotifyPropertyChanged
    {
        private int _Log_No;
        private string _LoginName;
        private string _OperateTime;
        private string _OperateContent;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises the event only when a handler is attached. Every call site passes the instance
        /// itself as sender.
        /// </summary>
        private void onPropertyChanged(object sender, string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(sender, new PropertyChangedEventArgs(propertyName));
            }
        }

        public int Log_No
        {
            get { return _Log_No; }
            set
            {
                if (_Log_No != value)
                {
                    _Log_No = value;
                    onPropertyChanged(this, "Log_No");
                }
            }
        }

        public string LoginName
        {
            get { return _LoginName; }
            set
            {
                // String != compares contents, so assigning an equal but separate string raises no
                // event.
                if (_LoginName != value)
                {
                    _LoginName = value;
                    onPropertyChanged(this, "LoginName");
                }
            }
        }

        public string OperateTime
        {
            get { return _OperateTime; }
            set
            {
                if (_OperateTime != value)
                {
                    _OperateTime = value;
                    onPropertyChanged(this, "OperateTime");
                }
            }
        }

        public string OperateContent
        {
            get { return _OperateContent; }
            set
            {
                if (_OperateContent != value)
                {
                    _OperateContent = value;
                    onPropertyChanged(this, "OperateContent");
                }
            }
        }

        public override string ToString()
        {
            // Returns the login name, so a list showing these objects without a template shows
            // that name; it is null if the name was never set.
            return LoginName;
        }
    }
}
