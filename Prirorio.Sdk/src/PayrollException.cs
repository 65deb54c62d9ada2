/*
 * Defines a sealed exception for payroll failures that carries a PayrollExceptionType next to the
 * usual message and inner exception, and implements IPrirorioPayrollException. Every constructor
 * stores the type, and callers read it back through ExceptionType.
 */
using System;

namespace Prirorio.Sdk
{
    public sealed class PayrollException : ApplicationException, IPrirorioPayrollException
    {
        private PayrollExceptionType _exceptionType;

        public PayrollException(PayrollExceptionType type, string message, System.Exception innerException)
            : base(message, innerException)
        {
            _exceptionType = type;
        }

        public PayrollException(PayrollExceptionType type, string message, params string[] parameters) : base(message)
        {
            _exceptionType = type;
        }

        public PayrollExceptionType ExceptionType
        {
            get { return _exceptionType; }
        }

        /// <summary>
        /// This overload passes no message, so Message falls back to the base class default text.
        /// </summary>
        public PayrollException(PayrollExceptionType exceptionType)
        {
            _exceptionType = exceptionType;
        }
    }
}
