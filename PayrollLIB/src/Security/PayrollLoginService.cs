using System;
using System.Timers;
using System.Runtime.InteropServices;
using Prirorio.Office.SmallBusinessAccounting;

namespace Prirorio.Sdk.Security {
	/// <summary>
	/// Interface to manage the COM interface to the browser.
	/// helper methods add synchronization to the browser COM
	/// calls so that the login process is always following the
	/// expected stepping patter.
	/// </summary>
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	internal interface IWinFormManager 
	{
		/// <summary>
		/// Dispatch-only interface, so the browser's script calls these members by name.
		/// </summary>
		void CloseWinForm();
		void CanClose(int flag);
		void LogInCompleted();
	}

	/// <summary>
	/// Enumerator for method of login
	/// </summary>
	internal enum LoginMethod
	{
		Unknown,
		Passport,
		BackDoor
	}

	/// <summary>
	/// State of where the login process is at.
	/// </summary>
	internal enum LoginState 
	{
		/// <summary>
		/// States follow submission order: passport, then payroll, then complete.
		/// </summary>
		LoggedOff,
		PassportLoginSubmitted,
		PayrollLoginSubmitted,
		LoginComplete
	}

	/// <summary>
	/// Delegate definition of a method that takes no arguments and has
	/// no return value.
	/// </summary>
	internal delegate void VoidMethod();
}
