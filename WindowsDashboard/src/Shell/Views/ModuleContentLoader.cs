using System;
using System.Collections.Generic;
using FirstFloor.ModernUI.Windows;

namespace WindowsDashboard.Shell.Views
{
    /// <summary>
    /// Keeps each page the shell navigates to, so a module keeps its view and view model between
    /// visits; after the shell sets ClearUriFromCache (on disconnect) the next navigation drops
    /// the kept pages and builds them again.
    /// </summary>
    public class ModuleContentLoader : DefaultContentLoader
    {
        private readonly Dictionary<Uri, object> _pages = new Dictionary<Uri, object>();

        protected override object LoadContent(Uri uri)
        {
            var shell = App.GlobalMembers.Dispatcher;
            if (shell.ClearUriFromCache)
            {
                _pages.Clear();
                shell.ClearUriFromCache = false;
            }

            if (!_pages.TryGetValue(uri, out var page)) _pages[uri] = page = base.LoadContent(uri);
            return page;
        }
    }
}
