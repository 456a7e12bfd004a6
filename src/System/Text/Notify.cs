/*
 * Base class whose NotifyProper raises INotifyPropertyChanged.PropertyChanged with the given
 * property name, only when handlers are attached.
 */
namespace System.Text
{
    public class Notify
        : System.ComponentModel.INotifyPropertyChanged
    {

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        public void NotifyProper(string name)
        {
            if (PropertyChanged != null)
            {
                System.ComponentModel.PropertyChangedEventArgs e = new System.ComponentModel.PropertyChangedEventArgs(name);
                PropertyChanged(this, e);
            }
        }
    }
}
