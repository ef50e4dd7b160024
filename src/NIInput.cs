/*
 * Holds the run's input, read from an XML file: the point the progress window centres on, the
 * server URL, the sign-in ID and password, and the cards to send.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace DordaVia {
	public class NIInput {
		// The screen point the progress window centres on.
		public int X { get; set; }
		public int Y { get; set; }
		public string Url { get; set; }
		public string LoginId { get; set; }
		public string Password { get; set; }
		public List<Card> Cards { get; set; }

		public static NIInput Load(string path) {
			using(StreamReader reader = new StreamReader(path)) {
				return (NIInput)new XmlSerializer(typeof(NIInput)).Deserialize(reader);
			}
		}
	}
}
