using Microsoft.AspNetCore.SignalR.Client;
using System;

namespace ToolConfig.SignalR
{
// Tiempo de Espera tras una desconexion
    public class BELSARIXHubRetryPolicy : IRetryPolicy
    {
        /// <summary>
        /// Returns ten seconds for every attempt, never null, so retries never stop and never back
        /// off.
        /// </summary>
        public Nullable<TimeSpan> NextRetryDelay(RetryContext retryContext)
        {

            return new TimeSpan?(TimeSpan.FromSeconds(10.0));
        }
    }
}
