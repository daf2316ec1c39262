/*
 * Describes an operation message. Code and IsError are settable, while IsException, Message and
 * Arguments are read-only.
 */
using NORLELIN.Enums;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace NORLELIN.Abstracts.Entities
{
	[Guid("5029DA16-5725-488F-95B0-3FD59363241B"), ComVisible(true)]
	public interface ICounterflowOperationMessage
	{
		#region Message Properties

		MessageCode Code { get; set; }

		bool IsError { get; set; }
		
		bool IsException { get; }

		string Message { get; }

		object[] Arguments { get; }

		#endregion
	}
}
