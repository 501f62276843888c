using System;
using System.Text;
using ElmeTro.PL;

namespace ElmeTro.PLODBC.OdbcInterop
{
	/// <summary>
	/// Class to fetch error information about pending errors on the ODBC handle
	/// </summary>
	static internal class OdbcDiagnostic
	{
		/// <summary>
		/// Fetch and return diagnostic about an odbc handle.  Note that it could be 
		/// multiple errors and not just a single error(this routine only fetches the first one).
		/// </summary>
		/// <param name="handle"></param>
		internal static String GetDiagnosticMessage(OdbcHandle handle, OdbcAPI.RETURNCODE code)
		{
			System.Text.StringBuilder szState = new System.Text.StringBuilder();
			System.Text.StringBuilder szMessageBuffer = new System.Text.StringBuilder(5000);
			// Counted in characters and must not exceed the capacity given to szMessageBuffer.
			short bufferLength = 5000;
			Int32 nativeError = 0;
			Int16 textLength = 0;
            Int16 recordNumber = 1;

			// The handle type must be the one the handle was allocated with, so it is taken from
			// the handle itself.
			OdbcAPI.RETURNCODE rc = OdbcAPI.SQLGetDiagRecW(handle.HandleType, handle, recordNumber, szState, out nativeError, szMessageBuffer, bufferLength, out textLength);
			
			// SQL_NO_DATA or any failure from SQLGetDiagRecW yields an empty string rather than an
			// exception.
			if (!rc.Equals(OdbcAPI.RETURNCODE.SUCCESS) && !rc.Equals(OdbcAPI.RETURNCODE.SUCCESS_WITH_INFO))
			{
				return "";
			}
			else
			{
				return szMessageBuffer.ToString();
			}
		}
	}
}
