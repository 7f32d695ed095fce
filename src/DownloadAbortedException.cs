using System;

namespace EvvaRo.USDA
{
	/// <summary>
	/// Thrown by our thread to force an abort of the download process
	/// </summary>
	internal class DownloadAbortedException: SystemException
	{
		/// <summary>
		/// Carries no message; the exception type alone signals the abort.
		/// </summary>
		public DownloadAbortedException()
		{
		}
	}
}
