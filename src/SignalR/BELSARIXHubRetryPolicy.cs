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
        public TimeSpan? NextRetryDelay(RetryContext retryContext)
        {
            return TimeSpan.FromSeconds(10);
        }
    }
}
