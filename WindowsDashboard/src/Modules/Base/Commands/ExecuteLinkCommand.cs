using System;
using System.Diagnostics;

namespace WindowsDashboard.Modules.Base.Commands
{
    public class ExecuteLinkCommand : CommandBase
    {
        public override bool CanExecute(object parameter)
        {
            return parameter != null;
        }

        public override void Execute(object parameter)
        {
            if (parameter == null)
                return;

            var url = parameter.ToString();
            // Only absolute http, https and mailto addresses are started; anything else, such as a
            // local file path, is silently ignored.
            if (!System.Uri.TryCreate(url, System.UriKind.Absolute, out var result) ||
                (result.Scheme != Uri.UriSchemeHttp &&
                 result.Scheme != Uri.UriSchemeHttps &&
                 result.Scheme != Uri.UriSchemeMailto))
            {
                return;
            }

            // Starts the original text, which is known here to parse as one of the allowed
            // schemes.
            Process.Start(url);
        }
    }
}
