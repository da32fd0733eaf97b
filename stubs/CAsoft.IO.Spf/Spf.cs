// Stand-in for the vendor's device-communication library CAsoft.IO.Spf: only the members that
// LANRONIX's in-build code calls. There is no device here; the demo mocks Spf.
using System;
using System.Collections.Generic;

namespace CAsoft.IO.Spf
{
	/// <summary>The connection to the device.</summary>
	public class Spf
	{
		/// <summary>Whether the connection stays open between calls; SpfAutoOffline closes it.</summary>
		public virtual bool Online { get; set; }
	}

	public enum SpfController
	{
		Ens,
		Strg,
		Kb
	}

	public enum SpfResultCode
	{
		Ok,
		FormatDataMismatch
	}

	/// <summary>Takes the connection offline when the scope ends.</summary>
	public sealed class SpfAutoOffline : IDisposable
	{
		private readonly Spf _spf;

		public SpfAutoOffline(Spf spf)
		{
			_spf = spf;
		}

		public void Dispose()
		{
			_spf.Online = false;
		}
	}

	public class SpfDllException : Exception
	{
		public SpfDllException(SpfResultCode resultCode, string message)
			: base(message)
		{
			ResultCode = resultCode;
		}

		public SpfResultCode ResultCode { get; private set; }
	}

	public class SpfCommunicationException : Exception
	{
		private readonly List<SpfDllException> _dllExceptions = new List<SpfDllException>();

		public SpfCommunicationException(string message)
			: base(message)
		{
		}

		public SpfCommunicationException(SpfDllException dllException)
			: base(dllException.Message)
		{
			_dllExceptions.Add(dllException);
		}

		public IEnumerable<SpfDllException> SpfDllExceptions
		{
			get { return _dllExceptions; }
		}
	}
}
