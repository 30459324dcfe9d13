/*
 * Part of a Windows Forms tool form: it turns a category name chosen by the user into an
 * identifier, shows a timed waiting window, passes log messages on to the attached log view, sets
 * interface text from the current CT configuration, and disposes designer components. These
 * helpers keep no state of their own and work only through the form's Log, Result and ToolName
 * members.
 */
using Sunny.UI;
using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace Obsalin
{
	public partial class FrmClassiaquiComBr : FrmWithCallBack
	{
		/// <summary>
		/// Narrows the match by string length first and, for some lengths, by first letter, then
		/// compares the whole name with one value from Module1.SERT; a match returns the paired
		/// SERT result.
		/// </summary>
		private string GetCategoryId(string Category)
		{
			// Stays empty when Category is null, has an unlisted length or matches no branch, so
			// callers get an empty string and never null.
			string text = "";
			if (Category != null)
			{
				char c;
				// Lengths 7, 13 and 16 hold two or three names each, so they also test the first
				// letter; every other listed length holds a single name.
				switch (Category.Length)
				{
				case 7:
					c = Category[0];
					if (c == 'A')
					{
						if (Category == global::Module1.SERT("", 1347761694))
						{
							text = global::Module1.SERT("", 985270972);
						}
					}
					else if (c == 'E')
					{
						if (Category == global::Module1.SERT("", 683250399))
						{
							text = global::Module1.SERT("ꜣꜳ꜠ꜲꜨꜭꝮꜤꜷꜤꜯꜵꜮꜲ", 872195905);
						}
					}
					else if (c == 'I')
					{
						if (Category == global::Module1.SERT("搗搳播搨搻搷搭", 329868382))
						{
							text = global::Module1.SERT("", 2087091082);
						}
					}
					break;
				case 13:
					c = Category[0];
					if (c == 'M')
					{
						if (Category == global::Module1.SERT("⼽⾃⼔⼑⽐⼕⽐⼒⼕⼜⼕⼊⼑", 1778462576))
						{
							text = global::Module1.SERT("", 1950709564);
						}
					}
					else if (c == 'P')
					{
						if (Category == global::Module1.SERT("", 832695740))
						{
							text = global::Module1.SERT("", 1238323711);
						}
					}
					break;
				case 16:
					c = Category[0];
					if (c == 'B')
					{
						if (Category == global::Module1.SERT("", 1092619655))
						{
							text = global::Module1.SERT("", 1446240996);
						}
					}
					else if (c == 'M')
					{
						if (Category == global::Module1.SERT("뀦낑뀘뀂뀈뀊끋뀎끋뀃뀄뀉뀉뀂뀎뀘", 1558622315))
						{
							text = global::Module1.SERT("", 1891166974);
						}
					}
					break;
				case 10:
					if (Category == global::Module1.SERT("", 1565833417))
					{
						text = global::Module1.SERT("境囋圜夛嘂嚜囄", 1750493455);
					}
					break;
				case 17:
					if (Category == global::Module1.SERT("凰凃克凅凓凊凉凕円凃円凄凇凔凅凉凕", 2082165158))
					{
						text = global::Module1.SERT("ᔒᔂᔑᔃᔙᔜᕟᔆᔕᔙᔓᔅᔜᔟᔃᕝᔕᕝᔒᔑᔂᔓᔟᔃ", 1817777520);
					}
					break;
				case 23:
					if (Category == global::Module1.SERT("", 141977787))
					{
						text = global::Module1.SERT("๛๋๘๊๐๕ถ\u0E5C๕\u0E5Cํ๋๖๗๐๚๖๊ด\u0E5Cด๚\u0E5C๕์๕๘๋\u0E5C๊", 127733305);
					}
					break;
				case 15:
					if (Category == global::Module1.SERT("", 2030828207))
					{
						text = global::Module1.SERT("", 72257565);
					}
					break;
				case 19:
					if (Category == global::Module1.SERT("", 289926003))
					{
						text = global::Module1.SERT("", 56325646);
					}
					break;
				case 14:
					if (Category == global::Module1.SERT("屬届屟层對層屃屉峗属屙屟屄屌", 68312109))
					{
						text = global::Module1.SERT("", 1735236326);
					}
					break;
				case 8:
					if (Category == global::Module1.SERT("", 1639600218))
					{
						text = global::Module1.SERT("", 789953646);
					}
					break;
				}
			}
			return text;
		}

		public void ShowWaiting(int inSecond)
		{
			// Invoke runs the delegate on the form's UI thread, so a worker thread can call this;
			// the caller waits until the window has been shown.
			this.Invoke(new Action(delegate
			{
				FrmWaiting frmWaiting = new FrmWaiting(inSecond);
				// Show, not ShowDialog, keeps this form responsive while the waiting window counts
				// down from inSecond.
				frmWaiting.Show();
			}));
		}

		public void AddLog(string Message, string Category = "Info", bool AddToDebug = true)
		{
			// Messages are dropped while no Log is attached; each call also passes the tool's name
			// and an empty final argument.
			if (this.Log != null)
			{
				this.Log.AddData(this.ToolName, Message, Category, AddToDebug, "");
			}
		}

		public void TranslateForm()
		{
			// All texts come from the shared CT configuration, so calling this again after it
			// changes refreshes the labels, buttons, menu items and tabs.
			CT current = BaseConfig<CT>.Current;
			this.LblCategory.Text = current.Category;
			this.LblLimitResults.Text = current.LimitResults;
			this.LblData.Text = current.Data;
			this.LblSaveToList.Text = current.SaveToList;
			this.LblOptions.Text = current.Options;
			this.IsDebug.Text = current.IsDebug;
			this.IsLoadImages.Text = current.IsLoadImages;
			this.BtnProses.Text = current.Start;
			this.BtnContinue.Text = current.Continue;
			this.BtnExportToExcel.Text = current.ExportToExcel;
			this.BtnOtherOptions.Text = current.OtherOptions;
			this.BtnActions.Text = current.Actions;
			this.MnClearCache.Text = current.ClearCache;
			this.MnTest.Text = current.Test;
			this.TabProcess.Text = current.Process;
			this.TabResult.Text = current.Results;
			this.TabLogs.Text = current.Logs;
			// The child log and result views translate their own text, and each one is skipped
			// while it is null.
			if (Log != null)
				Log.Translate();
			if (Result != null)
				Result.Translate();
		}

		protected override void Dispose(bool disposing)
		{
			// Designer components are released only on explicit disposal, not from a finalizer,
			// before the base form cleans up.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
