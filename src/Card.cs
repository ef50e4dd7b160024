namespace DordaVia {
	public class Card {
		public string Company { get; set; }
		public string Name { get; set; }
		public string Tel { get; set; }
		public string Email { get; set; }
		// The server's reason when it refuses the card.
		public string Error { get; set; }
	}
}
