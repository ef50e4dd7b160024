/*
 * Checks NIManager and ProgressWindow against a stub server. The server runs on a background
 * thread at a free local port, and the loaded input's URL is pointed at it. xUnit builds a new
 * instance for each test, so each test gets its own server and input, and Dispose closes the
 * server.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using DordaVia;
using DordaVia.Error;
using DordaVia.Stubs;
using Xunit;

public class NIManagerTests : IDisposable {
	private string url = "http://127.0.0.1:" + FreePort() + "/";
	private NIServer server;
	private NIInput nii = NIInput.Load("input.xml");

	public NIManagerTests() {
		server = new NIServer(url, nii.LoginId, nii.Password);
		new Thread(server.Run) { IsBackground = true }.Start();
		nii.Url = url;
	}

	public void Dispose() {
		server.Close();
	}

	/// <summary>
	/// Port 0 makes the system pick an unused port. The listener stops at once so the stub server
	/// can take the port; in NoAnswerIsANetworkError nothing takes it.
	/// </summary>
	private static int FreePort() {
		TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		int port = ((IPEndPoint)listener.LocalEndpoint).Port;
		listener.Stop();
		return port;
	}

	[Fact]
	public void SendsTheCardsAndListsTheRefusedOne() {
		using(NIManager manager = new NIManager(nii)) {
			manager.Init();
			manager.PostAllCards((max, progress) => false);
			Assert.Equal(2, manager.SuccessCount);
			// Two accepted cards and one refused card mean the input holds three cards, and the
			// refused one has no name.
			Card refused = Assert.Single(manager.ErrorCards);
			Assert.Null(refused.Name);
			Assert.Equal("氏名が入力されていません。", refused.Error);
			Assert.Equal(new[] { "山田 太郎", "佐藤 花子" }, server.Cards.Select(card => card["name"]));
		}
	}

	[Fact]
	public void ErrorAnswersOtherThan400CarryTheServersMessage() {
		using(NIManager manager = new NIManager(nii)) {
			// A card sent without a session is answered 401, which stops the sending.
			Exception e = Assert.Throws<NIErrorResponseException>(() => manager.PostAllCards((max, progress) => false));
			Assert.Equal("セッションが無効です。ログインし直してください。", e.Message);
			Assert.Empty(manager.ErrorCards);
			nii.Password = "wrong";
			e = Assert.Throws<NIErrorResponseException>(() => manager.Init());
			Assert.Equal("ログインIDまたはパスワードが違います。", e.Message);
		}
	}

	[Fact]
	public void NoAnswerIsANetworkError() {
		nii.Url = "http://127.0.0.1:" + FreePort() + "/";
		using(NIManager manager = new NIManager(nii)) {
			Assert.Throws<NINetworkException>(() => manager.Init());
		}
	}

	[Fact]
	public void CancelStopsBeforeTheNextCard() {
		using(NIManager manager = new NIManager(nii)) {
			manager.Init();
			// The callback answers true for index 1, so only the first card is posted before the
			// cancel.
			Assert.Throws<NICancelException>(() => manager.PostAllCards((max, progress) => progress == 1));
			Assert.Equal(1, manager.SuccessCount);
			Assert.Single(server.Cards);
		}
	}

	[Fact]
	public void CancelDuringSignInSendsNoCard() {
		ProgressWindow window = new ProgressWindow(nii);
		System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
		// Closes the window's dialogs as soon as they open.
		timer.Tick += (sender, e) => {
			// ToList copies the list first because closing a form changes Application.OpenForms
			// while it is being walked.
			foreach(Form dialog in Application.OpenForms.OfType<Form>().Where(form => form != window).ToList()) {
				dialog.Close();
			}
		};
		// Runs after the window's own Load handler has started the sign-in.
		window.Load += (sender, e) => {
			// Clicks the window's only button while the sign-in is under way. Application.Run
			// returns only when the window closes.
			window.Controls.OfType<Button>().Single().PerformClick();
			timer.Start();
		};
		Application.Run(window);
		Assert.Empty(server.Cards);
	}
}
