namespace Prirorio.Sdk.Diagnostics
{
	/// <summary>
	/// Remoting proxy that logs each call to the wrapped object and any exception it reports, then
	/// returns the target's own result unchanged.
	/// </summary>
	internal sealed class LoggingProxy : System.Runtime.Remoting.Proxies.RealProxy
	{
		readonly System.MarshalByRefObject _target;
	    readonly string _callingMethod = "Calling method [{0}] from [{1}] ...";
        readonly string _methodThrewException = "Method [{0}] threw the following exception: {1}";

		public LoggingProxy(System.MarshalByRefObject target, System.Type type) : base(type)
		{
			_target = target;
		}

		public override System.Runtime.Remoting.Messaging.IMessage Invoke(System.Runtime.Remoting.Messaging.IMessage msg)
		{
			// Invoke is the only method that must be overridden.
			// This implementation does some logging and then
			// forwards the call to the intercepted class.
			
			System.Runtime.Remoting.Messaging.IMethodCallMessage callMsg = (System.Runtime.Remoting.Messaging.IMethodCallMessage) msg;
			System.Runtime.Remoting.Activation.IConstructionCallMessage ctor = callMsg as System.Runtime.Remoting.Activation.IConstructionCallMessage;
			System.Runtime.Remoting.Messaging.IMethodReturnMessage retMsg = null;
			
			string name = callMsg.MethodBase.DeclaringType.FullName + "::" + callMsg.MethodName;

			// Skip the next three frames. They're Invoke, LogExec, and Invoke.

            System.Diagnostics.StackTrace stackTrace = new System.Diagnostics.StackTrace(3);
			System.Diagnostics.StackFrame frame0 = stackTrace.GetFrame(0);
            string callingName = frame0.GetMethod().DeclaringType.FullName + "::" + frame0.GetMethod().Name;

            // Calls from inside Prirorio.Sdk are not logged, so only entry from outside code is
            // recorded.
            if (!callingName.Contains("Prirorio.Sdk"))
            {
                Logger.Verbose(_callingMethod, name, callingName);
            }

			// Construction calls must initialise the server object and return this transparent
			// proxy, so the caller keeps going through the logging layer.
			if (ctor != null)
			{
				System.Runtime.Remoting.Proxies.RealProxy rp = System.Runtime.Remoting.RemotingServices.GetRealProxy(_target);

				rp.InitializeServerObject(ctor);
				System.MarshalByRefObject tp = (System.MarshalByRefObject) GetTransparentProxy();
				retMsg = System.Runtime.Remoting.Services.EnterpriseServicesHelper.CreateConstructionReturnMessage(ctor, tp);
			}
			else
			{
                retMsg = System.Runtime.Remoting.RemotingServices.ExecuteMessage(_target, callMsg);
			}

			// Exceptions are only logged here. The return message still carries them back to the
			// caller.
			if (retMsg != null && retMsg.Exception != null)
			{
                Logger.Verbose(_methodThrewException, name, retMsg.Exception.ToString());
			}

			return retMsg;
		}
	}
}
