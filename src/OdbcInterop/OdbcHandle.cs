using System;
using System.Data.Common;
using System.Data.Odbc;
using System.Runtime.InteropServices;
using ElmeTro.PL;
using ElmeTro.PL.Enumerators;


namespace ElmeTro.PLODBC.OdbcInterop
{
	/// <summary>
	/// Handle class for OdbcHandle wrapper.
	/// </summary>
	sealed public class OdbcHandle : SafeHandle
	{
		private readonly IntPtr _badHandle;
		private readonly OdbcAPI.HANDLETYPE _handleType;

		/// <summary>
		/// Construct with an invalid handle.
		/// </summary>
		public OdbcHandle(OdbcAPI.HANDLETYPE handleType) : base(IntPtr.Zero, true)
		{
			_handleType = handleType;
			_badHandle = IntPtr.Zero;
		}


		/// <summary>
		/// Return the inner handle.
		/// </summary>
		public IntPtr Handle
		{
			get { return handle; }
		}

		/// <summary>
		/// Wrap a created handle into our hanlde class
		/// </summary>
		public void WrapHandle(IntPtr inputhandle)
		{
			// ReleaseHandle frees this pointer with the type given at construction, so the two
			// must match.
			this.handle = inputhandle;
		}

		/// <summary>
		/// Callback to finalize the handle.
		/// </summary>
		/// <returns></returns>
		protected override bool ReleaseHandle()
		{
			// On failure the handle keeps its value and false is returned.
			OdbcAPI.RETURNCODE returnCode = OdbcAPI.SQLFreeHandle(_handleType, handle);
			if (returnCode.Equals(OdbcAPI.RETURNCODE.SUCCESS))
			{
				// Resetting to zero makes IsInvalid true.
				handle = _badHandle;	// mark it as bad
				return true;
			}

			return false;
		}

		/// <summary>
		/// Return if the handle is invalid.
		/// </summary>
		public override bool IsInvalid
		{
			get
			{
				return handle.Equals(_badHandle);
			}
		}

		/// <summary>
		/// Return the type of this handle.
		/// </summary>
		public OdbcAPI.HANDLETYPE HandleType
		{
			get
			{
				return _handleType;
			}
		}
	}

}
