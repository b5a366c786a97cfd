using System;
using System.ComponentModel;

namespace Sage.CRE300.AccountingCore.Entities
{
    /// <summary>
    /// Base of the entities: a primary key of type TKey and a change notice for each property set.
    /// </summary>
    public abstract class EntityBase<TKey> : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public abstract TKey PrimaryKey { get; set; }

        protected void OnPropertyChanged(string name)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }
    }
}
