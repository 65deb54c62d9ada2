/*
 * Creates each instance of a class carrying this attribute through a LoggingProxy, so callers
 * receive the proxy's transparent proxy instead of the object itself.
 */
using System;
using System.Runtime.Remoting.Proxies;
using System.Runtime.Remoting.Messaging;



namespace Prirorio.Sdk.Diagnostics
{
	[AttributeUsage(AttributeTargets.Class, Inherited = true)]
	internal sealed class LoggingProxyAttribute : ProxyAttribute
	{
		public LoggingProxyAttribute() { }

		public override MarshalByRefObject CreateInstance(Type serverType)
		{
			MarshalByRefObject r = base.CreateInstance(serverType);
			RealProxy p = new LoggingProxy(r, serverType);
			return (MarshalByRefObject)p.GetTransparentProxy();
		}
	}
}
