using System;

namespace DordaVia.Error {
	// The server answered with an error; the message is the server's text.
	public class NIErrorResponseException : Exception {
		public NIErrorResponseException(string message) : base(message) {
		}
	}
}
