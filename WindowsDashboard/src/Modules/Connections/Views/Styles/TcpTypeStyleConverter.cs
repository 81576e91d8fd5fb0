/*
 * Converts a TcpState value into the Style that the connections grid uses to render it, looking
 * the style up by key in the Styles.xaml resource dictionary; it only converts one way.
 */
using System;
using System.Globalization;
using System.Net.NetworkInformation;
using System.Windows;
using System.Windows.Data;

namespace WindowsDashboard.Modules.Connections.Views.Styles
{
    public class TcpTypeStyleConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The bound value must be a boxed TcpState, or the cast throws InvalidCastException.
            var state            = (TcpState)value;
            // A new ResourceDictionary is loaded from the pack URI on every call to Convert.
            var rd               = new ResourceDictionary{ Source = new Uri("/WindowsDashboard;component/Modules/Connections/Views/Styles/Styles.xaml", UriKind.Relative)};
            // The Established style is the fallback for states with no case below, such as
            // Closing, DeleteTcb and Unknown.
            var style            = rd["TCPState_Established"] as Style;
            switch(state)
            {
                case TcpState.CloseWait:    style = rd["TCPState_CloseWait"] as Style;    break;
                case TcpState.Closed:       style = rd["TCPState_Closed"] as Style;       break;  
                case TcpState.Established:  style = rd["TCPState_Established"] as Style;  break;
                case TcpState.FinWait1:     style = rd["TCPState_FinWait1"] as Style;     break;
                case TcpState.FinWait2:     style = rd["TCPState_FinWait2"] as Style;     break;
                case TcpState.LastAck:      style = rd["TCPState_LastAck"] as Style;      break;
                case TcpState.Listen:       style = rd["TCPState_Listen"] as Style;       break;
                case TcpState.SynReceived:  style = rd["TCPState_SynReceived"] as Style;  break;
                // The resource keys do not always match the enum names, so lookups must use these
                // exact spellings, for example "TCPState_SynSend" for SynSent.
                case TcpState.SynSent:      style = rd["TCPState_SynSend"] as Style;      break;
                case TcpState.TimeWait:     style = rd["TCPState_TimedWait"] as Style;    break;
            }
           
            return style;
        }

        /// <summary>
        /// Returning null means a two-way binding cannot push a style back into a TcpState.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) { return null; }
    }
}
