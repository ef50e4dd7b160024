/*
 * Runs a login step and then a card upload through the manager on background tasks while this form
 * shows progress and handles cancellation. Load centers the form on the input's point, captures
 * the UI scheduler, and runs Init; only when it succeeds does StartSend post all cards. Each stage
 * stores any exception in lastError and then resumes on the UI thread to show results. The cancel
 * flag is shared between the button and the upload callback under lockObject. User closing is
 * blocked until a stage finishes, and FormClosed disposes the manager.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DordaVia.Properties;
using DordaVia.Error;

using System.Threading.Tasks;

namespace DordaVia {
	public partial class ProgressWindow : Form {
		/// <summary>
		/// Set in Load; DoAsyncTask and progress updates schedule onto it, so they must not run
		/// before Load.
		/// </summary>
		private TaskScheduler uits;
		private Exception lastError;
		private bool cancelFlag;
		private Object lockObject;

		private NIManager manager;
		private NIInput nii;

		public bool CloseMain { get; private set; }

		public ProgressWindow(NIInput nii) {
			InitializeComponent();
			lockObject = new Object();

			this.nii = nii;
			this.manager = new NIManager(nii);
			this.CloseMain = true;
		}
		
		private void ProgressWindow_Load(object sender, EventArgs ev) {
			// Centers the form on the input point, e.g. X=500 with Width=540 gives Left=230.
			this.Left = nii.X - this.Width / 2;
			this.Top = nii.Y - this.Height / 2;

			uits = TaskScheduler.FromCurrentSynchronizationContext();

			statusLabel.Text = "NI SalesForceAssistantへログインしています...";
			progressBar.Style = ProgressBarStyle.Marquee;
			this.DoAsyncTask(() => {
				try {
					manager.Init();
				}
				catch(Exception e) {
					lastError = e;
				}
			},() => {
				if(lastError == null) {
					StartSend();
				} else {
					ShowErrorMessage();

					// Close() from code also reports UserClosing, so the blocking handler must be
					// detached first or the close would be cancelled.
					this.FormClosing -= this.ProgressWindow_FormClosing;
					this.Close();
				}
			});
		}

		private void StartSend() {
			 progressBar.Style = ProgressBarStyle.Continuous;

			this.DoAsyncTask(() => {
				try {
					// The callback queues a UI update and returns the current cancel flag to
					// PostAllCards.
					manager.PostAllCards((int max, int progress) => {
						this.UpdateProgressBarOnUIThread(max, progress);
						lock(lockObject) {
							return this.cancelFlag;
						}
					});
				}
				catch(Exception e) {
					lastError = e;
				}
			}, () => {
				if(lastError == null) {
					this.Hide();

					// With zero successes no completion dialog appears.
					if(manager.SuccessCount >= 1) {
						string text = string.Format("{0}件のレコードを転送しました。", manager.SuccessCount);
						MessageDialog dialog = new MessageDialog("転送完了", text, MessageBoxButtons.OK);
						dialog.ShowDialog(this);
					}
				}
				else if(lastError is NICancelException) {
					this.Hide();

					MessageDialog dialog = new MessageDialog("転送中断", "NI SalesForceAssistantへの転送が中断されました。", MessageBoxButtons.OK);
					dialog.ShowDialog(this);
				}
				else {
					ShowErrorMessage();
				}

				// Reached after every outcome, so failed cards are listed even after cancel or
				// error.
				this.ShowErrorCards();

				this.FormClosing -= this.ProgressWindow_FormClosing;
				this.Close();
			});
		}

		private void UpdateProgressBarOnUIThread(int max, int progress) {
			Task task = new Task(() => {
				// The check under the lock stops a queued update from overwriting the cancelling
				// status and marquee.
				lock(lockObject) {
					if (!cancelFlag) {
						progressBar.Minimum = 0;
						progressBar.Maximum = max;
						progressBar.Value = progress;
						statusLabel.Text = string.Format("NI SalesForceAssistantに転送中({0}/{1})...", progress, max); 
					}
				}
			});

			task.Start(uits);
		}

		private void ProgressWindow_FormClosing(object sender, FormClosingEventArgs e) {
			if(e.CloseReason == CloseReason.UserClosing) {
				e.Cancel = true;
			}
		}

		private void cancelButton_Click(object sender, EventArgs e) {
			lock(lockObject) {
				this.cancelFlag = true;
			}
			this.cancelButton.Enabled = false;
			statusLabel.Text = "転送をキャンセルしています...";
			progressBar.Style = ProgressBarStyle.Marquee;
		}

		private void ShowErrorMessage() {
			StringBuilder buf = new StringBuilder();
			if(lastError is NIErrorResponseException) {
				buf.AppendLine(lastError.Message);
			}
			else if(lastError is NINetworkException) {
				buf.Append("NI SalesForceAssistantに接続できません。ネットワーク接続が無いか、URLが間違っている可能性があります。");
			}
			else {
				buf.AppendLine("エラー");
				buf.AppendLine(lastError.Message);
				buf.AppendLine(lastError.StackTrace);
			}
			this.Hide();
			MessageDialog dialog = new MessageDialog("エラー", buf.ToString(), MessageBoxButtons.OK);
			dialog.ShowDialog(this);
		}

		private void ShowErrorCards() {
			if(manager.ErrorCards.Count >= 1) {
				CardErrorDialog dialog = new CardErrorDialog(manager.ErrorCards);
				dialog.ShowDialog(this);
			}
		}

		private void DoAsyncTask(Action asyncTask, Action afterTask) {
			Task task = new Task(asyncTask);
			// The continuation runs whether or not the task faulted; failures reach afterTask only
			// through lastError.
			task.ContinueWith((Task t) => {
				afterTask();
			}, uits);
			task.Start(TaskScheduler.Default);
		}

		private void ProgressWindow_FormClosed(object sender, FormClosedEventArgs e) {
			if(manager != null) {
				manager.Dispose();
			}
		}
	}
}
