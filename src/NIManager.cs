/*
 * Sends the input's cards to the server as HTTP form posts and keeps the tally. Init signs in and
 * keeps the login answer's body as the session, which PostAllCards adds to every card, so Init
 * must run first. Post turns a failure with no answer into NINetworkException and an error answer
 * into NIErrorResponseException. A 400 answer to a card is the exception: it only marks that card
 * and adds it to ErrorCards. SuccessCount counts the accepted cards.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Text;
using DordaVia.Error;

namespace DordaVia {
	public class NIManager : IDisposable {
		private NIInput nii;
		private WebClient client;
		private string session;

		public int SuccessCount { get; private set; }
		public List<Card> ErrorCards { get; private set; }

		public NIManager(NIInput nii) {
			this.nii = nii;
			this.client = new WebClient();
			this.client.Encoding = Encoding.UTF8;
			this.ErrorCards = new List<Card>();
		}

		public void Init() {
			NameValueCollection values = new NameValueCollection();
			values["id"] = nii.LoginId;
			values["password"] = nii.Password;
			this.session = this.Post("login", values, null);
		}

		public void PostAllCards(Func<int, int, bool> progress) {
			for(int i = 0; i < nii.Cards.Count; i++) {
				// A true answer is the cancel button.
				if(progress(nii.Cards.Count, i)) {
					throw new NICancelException();
				}
				Card card = nii.Cards[i];
				NameValueCollection values = new NameValueCollection();
				values["session"] = this.session;
				values["company"] = card.Company;
				values["name"] = card.Name;
				values["tel"] = card.Tel;
				values["email"] = card.Email;
				if(this.Post("cards", values, card) != null) {
					this.SuccessCount++;
				}
			}
		}

		// Returns the answer's body, or null when the server refused the given card with 400.
		private string Post(string path, NameValueCollection values, Card card) {
			try {
				byte[] body = client.UploadValues(nii.Url.TrimEnd('/') + "/" + path, values);
				return Encoding.UTF8.GetString(body);
			}
			catch(WebException e) {
				HttpWebResponse response = e.Response as HttpWebResponse;
				if(response == null) {
					throw new NINetworkException(e);
				}
				string text;
				using(StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8)) {
					text = reader.ReadToEnd();
				}
				if(card == null || response.StatusCode != HttpStatusCode.BadRequest) {
					throw new NIErrorResponseException(text);
				}
				card.Error = text;
				this.ErrorCards.Add(card);
				return null;
			}
		}

		public void Dispose() {
			client.Dispose();
		}
	}
}
