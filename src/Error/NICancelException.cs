using System;

namespace DordaVia.Error {
	// The user cancelled the sending.
	public class NICancelException : Exception {
	}
}
