/*
 * Adds Start and Stop to the model contract for push-based models.
 */
namespace Prisarex.WMI.Framework
{
    public interface IWmiPushModelBase<TData> : IWmiModelBase<TData>
    {
        void Start();

        void Stop();
    }
}
