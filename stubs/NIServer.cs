// Stand-in for the sales-force-assistant web server, which can't be had here: one account,
// one current session, and the cards it accepts kept in memory and printed on the console.
// Usage: NIServer.exe PREFIX LOGIN_ID PASSWORD   (e.g. http://127.0.0.1:8765/ demo demo-pass)
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Text;
using System.Web;

namespace DordaVia.Stubs {
	/// <summary>
	/// Answers requests in turn on one HttpListener: a matching id and password get a new session
	/// token, replacing the last; a cards form needs that token and a name; replies are UTF-8 plain
	/// text.
	/// </summary>
	public class NIServer {
		private HttpListener listener;
		private string loginId;
		private string password;
		private string session;

		public List<NameValueCollection> Cards { get; private set; }

		public NIServer(string prefix, string loginId, string password) {
			this.loginId = loginId;
			this.password = password;
			this.Cards = new List<NameValueCollection>();
			this.listener = new HttpListener();
			this.listener.Prefixes.Add(prefix);
			this.listener.Start();
		}

		static void Main(string[] args) {
			new NIServer(args[0], args[1], args[2]).Run();
		}

		// Answers requests one at a time until Close().
		public void Run() {
			while(true) {
				HttpListenerContext context;
				try {
					context = listener.GetContext();
				}
				catch(Exception) {
					return;
				}
				NameValueCollection form;
				using(StreamReader reader = new StreamReader(context.Request.InputStream, Encoding.UTF8)) {
					form = HttpUtility.ParseQueryString(reader.ReadToEnd());
				}
				int status = 200;
				string text;
				string path = context.Request.Url.AbsolutePath;
				if(path.EndsWith("/login")) {
					if(form["id"] == loginId && form["password"] == password) {
						session = Guid.NewGuid().ToString("N");
						text = session;
					} else {
						status = 401;
						text = "ログインIDまたはパスワードが違います。";
					}
				} else if(path.EndsWith("/cards")) {
					if(session == null || form["session"] != session) {
						status = 401;
						text = "セッションが無効です。ログインし直してください。";
					} else if(string.IsNullOrEmpty(form["name"])) {
						status = 400;
						text = "氏名が入力されていません。";
					} else {
						Cards.Add(form);
						Console.WriteLine("{0} / {1} / {2} / {3}", form["company"], form["name"], form["tel"], form["email"]);
						text = "OK";
					}
				} else {
					status = 404;
					text = "見つかりません。";
				}
				byte[] body = Encoding.UTF8.GetBytes(text);
				context.Response.StatusCode = status;
				context.Response.ContentType = "text/plain; charset=utf-8";
				context.Response.OutputStream.Write(body, 0, body.Length);
				context.Response.Close();
			}
		}

		public void Close() {
			listener.Close();
		}
	}
}
