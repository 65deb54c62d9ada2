/*
 * Application exception whose message is built by Messages.GetMessage from a message key and its
 * parameters, optionally wrapping an inner exception.
 */
using System;

namespace Prirorio.Sdk.Data{
    class ScriptException : ApplicationException {
        public ScriptException(string messageKey, params string[] parameters) :base(Messages.GetMessage(messageKey, parameters)){}

        public ScriptException(string messageKey, Exception innerException, params string[] parameters) : base(Messages.GetMessage(messageKey, parameters), innerException){ }        
    }
}
