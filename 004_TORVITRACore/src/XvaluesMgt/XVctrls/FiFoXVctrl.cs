/*
 * Edits a file or folder path, chosen by AsFolder, in a read-only KtxtKubi. Double-clicking opens
 * the path with API.OpenAny when the Fo or Fi existence check passes and the path passes vs(). The
 * button opens an Ookii Vista folder or file dialog that starts near the current path. An accepted
 * choice is shown in the control and stored through MgtChanged.
 */
using System.Windows.Forms;
using TORVITRA.Core.FoFi;
using TORVITRA.Core.UI;
using TORVITRA.Core.UI.Ctrls;
using TORVITRA.Core.WinInfra;
using Ookii.Dialogs;

namespace TORVITRA.Core.XvaluesMgt.XVctrls
{
	internal sealed class FiFoXVctrl : AnyTypeXVctrl<string>
	{
		private KtxtKubi c;

		internal bool AsFolder { private get; set; }

		internal override void GetPreviousValue()
		{
			c.Value = GetValue();
		}

		internal override Control GetCtrl(Control parCtrl)
		{
			c = new KtxtKubi {Anchor = FormTools.AnchorStyleFull, UseDataBinding = false, Value = GetValue(), ReadOnly = true, Klik = true};
			c.Changed += (s) =>
						 {
							 MgtChanged(c.Value);
						 };

			c.Dklik += () =>
					   {
						   var ffNm = c.Value;

						   // In folder mode Fo.Exists is called with cre8: true; in file mode
						   // Fi.Exists gets FR.FN as its descr argument.
						   if ((AsFolder ? Fo.Exists(ffNm, silent: true, cre8: true, noEx: FR.FN) : Fi.Exists(ffNm, descr: FR.FN)) && ffNm.vs())
							   API.OpenAny(ffNm);
					   };

			c.KubiKlik += () =>
						  {
							  var f = c.Value;

							  var AFolder = AsFolder;

							  // The start folder is the current path itself when folder mode is on
							  // and that folder exists. Otherwise it is Fi.ExtractFolder of the
							  // current path, or null when the path is empty; for example, a file
							  // path in file mode starts in that file's folder.
							  var iniFolder = AFolder && Fo.Exists(f)
								  ? f
								  : f.vs() ? Fi.ExtractFolder(f)
									  : null;

							  // A start folder that is empty or missing falls back to
							  // SysFoFi.FoDesktop.
							  iniFolder = iniFolder.vs() && Fo.Exists(iniFolder) ? iniFolder : SysFoFi.FoDesktop;

							  string ff;

							  if (AFolder)
								  using (var o = new VistaFolderBrowserDialog {Description = FR.FN, SelectedPath = iniFolder})
								  {
									  // Cancelling either dialog returns without touching the
									  // control or the stored value.
									  if (o.ShowDialog(c) != DialogResult.OK)
										  return;

									  // A chosen folder passes through Fo.FoFixer before it is
									  // stored; a chosen file is stored exactly as the dialog
									  // returns it.
									  ff = Fo.FoFixer(o.SelectedPath);
								  }
							  else
								  using (var o = new VistaOpenFileDialog {CheckFileExists = true, Filter = AppsCnsts.FltAllExt, InitialDirectory = iniFolder, Title = FR.FN, FileName = f.vs() ? f : iniFolder})
								  {
									  if (o.ShowDialog(c) != DialogResult.OK)
										  return;

									  ff = o.FileName;
								  }

							  c.Value = ff;
							  MgtChanged(ff);
						  };

			return c;
		}
	}
}
