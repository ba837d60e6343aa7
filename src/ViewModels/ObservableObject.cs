/*
 * Base of the view models: raises PropertyChanged for the named property. The files call it under
 * two names, OnPropertyChanged and RaisePropertyChanged, which do the same.
 */
using System.ComponentModel;

namespace N플레이스트래픽증가프로그램.ViewModels
{
    public class ObservableObject : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        protected void RaisePropertyChanged(string propertyName)
        {
            OnPropertyChanged(propertyName);
        }
    }
}
