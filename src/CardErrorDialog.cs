/*
 * Shows the cards the server refused in a read-only grid, one row per card, with company, name and
 * the server's error text under Japanese headers. MessageDialog.LayOut then builds the fixed
 * dialog around the grid with an OK button.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace DordaVia {
	public class CardErrorDialog : Form {
		public CardErrorDialog(List<Card> errorCards) {
			DataGridView grid = new DataGridView();
			grid.ReadOnly = true;
			grid.AllowUserToAddRows = false;
			grid.AllowUserToDeleteRows = false;
			grid.AutoGenerateColumns = false;
			grid.RowHeadersVisible = false;
			grid.Size = new Size(599, 191);
			string[,] columns = { { "Company", "会社名" }, { "Name", "氏名" }, { "Error", "エラー内容" } };
			for(int i = 0; i < columns.GetLength(0); i++) {
				DataGridViewTextBoxColumn column = new DataGridViewTextBoxColumn();
				column.DataPropertyName = columns[i, 0];
				column.HeaderText = columns[i, 1];
				column.Width = (i == 2) ? 297 : 150;
				grid.Columns.Add(column);
			}
			grid.DataSource = errorCards;
			MessageDialog.LayOut(this, "転送エラー", grid);
		}
	}
}
