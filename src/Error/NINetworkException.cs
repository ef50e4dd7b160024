using System;
using System.Net;

namespace DordaVia.Error {
	// The server could not be reached.
	public class NINetworkException : Exception {
		public NINetworkException(WebException e) : base(e.Message, e) {
		}
	}
}
