using System.ServiceModel;

namespace PlmServices2Lib.PlmConnectionFactory
{
    /// <summary>
    /// Entry point of the library: hands out connection factories and sets up the bindings that
    /// the factory and the general connections use.
    /// </summary>
    public static class PlmConnectionFactoryProvider
    {
        /// <summary>
        /// Gets a connection factory for the PLM connection factory webservice.
        /// </summary>
        /// <param name="endpointUrl">The URL of the PLM connection factory webservice.</param>
        public static IPlmConnectionFactory GetPlmConnectionFactory(string endpointUrl)
        {
            return new Impl.PlmConnectionFactory(endpointUrl);
        }

        /// <summary>
        /// Creates the binding if it is null and allows large containers in the answers.
        /// </summary>
        public static void ConfigureBinding(ref BasicHttpBinding binding)
        {
            if (binding == null)
            {
                binding = new BasicHttpBinding(BasicHttpSecurityMode.None);
            }
            binding.MaxReceivedMessageSize = int.MaxValue;
            binding.MaxBufferSize = int.MaxValue;
            binding.ReaderQuotas.MaxArrayLength = int.MaxValue;
            binding.ReaderQuotas.MaxStringContentLength = int.MaxValue;
        }
    }
}
