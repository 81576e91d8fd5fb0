using System;
using System.Linq.Expressions;
using Prisarex.Extensions.MVVM.Interfaces;
using Prisarex.Extensions.MVVM.Models;
using WindowsDashboard.Modules.Base.Commands;

namespace WindowsDashboard.Modules.Base.ViewModels
{
    /// <summary>
    /// Base for property dialogs over one item of type T; the window closes only by raising
    /// WindowClosed, so the owning view must subscribe to it.
    /// </summary>
    public class PropertiesViewModelBase<T> : ModelBase,
                                              IPropertiesViewModelBase<T>,
                                              ISubscribe
    {
        #region Private Members

        private T _currentItem;
        private Uri _windowIcon;
        private string _title;

        #endregion

        #region Public Properties 

        public T CurrentItem
        {
            get => _currentItem;
            set => NotifyOfChange(() => CurrentItem, value, ref _currentItem);
        }

        public Uri WindowIcon
        {
            get => _windowIcon;
            set => NotifyOfChange(() => WindowIcon, value, ref _windowIcon);
        }

        public string Title
        {
            get => _title;
            set => NotifyOfChange(() => Title, value, ref _title);
        }

        public StandardDialogCommand<T> StandardDialogCommand { get; }

        #endregion

        #region CTOR

        public PropertiesViewModelBase( T currentItem )
        {
            CurrentItem = currentItem;
            // Created after CurrentItem is set, and the command keeps this instance as its target
            // for Okay and Cancel.
            StandardDialogCommand = new StandardDialogCommand<T>(this);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Override to apply changes before closing; an override that skips the base call leaves
        /// the window open.
        /// </summary>
        public virtual void Okay()
        {
            CloseWindow();
        }

        public virtual void Cancel()
        {
            CloseWindow();
        }

        public void CloseWindow()
        {
            // Passes null event args, so WindowClosed handlers must not read them.
            OnWindowClosed(this, null);
        }

        #endregion

        #region Events

        public event EventHandler WindowClosed;

        #endregion

        #region Event Handlers

        public void OnWindowClosed(object sender, EventArgs e)
        {
            WindowClosed?.Invoke(sender, e);
        }

        #endregion
    }
}
