/*
 * Holds the result of one signed document. Setup derives a file stem from the serial number, two
 * slices of the signature and the next closure number, then writes the QR link as a PNG under the
 * work folder and builds Misc. CybetixLib fills the internal setters before it calls Setup; until
 * Setup runs, QRcodeImgFi and Misc stay null.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Text;
using TORVITRA.Core.FoFi;

using Fo = TORVITRA.Core.FoFi.Fo;
using StrTools = TORVITRA.Core.StrTools;
using DevExpress.BarCodes;
using DevExpress.Drawing;

namespace TORVITRA.Core.AadeCore.Cybetix
{
	public sealed class SignDocMgt
	{
		private string fi;  // private because we have a public Fi
		private string workFolder;  // private because the public get normalizes the path

		public string SerialNo { get; internal set; }
		public ushort LastClosure { get; internal set; }
		public uint ProgressiveCount { get; internal set; }
		public ushort DailyCount { get; internal set; }
		/// <summary>
		/// Every assignment goes through Fo.FoFixer, so the getter returns the normalized path, not
		/// the raw input.
		/// </summary>
		public string WorkFolder { get { return workFolder; } internal set { workFolder = Fo.FoFixer(value); } }
		public string Sign { get; internal set; }
		public string QRcodeLink { get; internal set; }

		public string QRcodeImgFi { get; private set; }
		public string Misc { get; private set; }

		public void Setup()
		{
			SetupFiles();
			LinkToQRcodeToPngFile(QRcodeLink, QRcodeImgFi);
			Misc = $"{fi}·{LastClosure}·{DailyCount}·{ProgressiveCount}";
		}

		private void SetupFiles()
		{
			var sn = SerialNo;
			var rr = StrTools.Mid(Sign, 56, 6);
			// Uses the closure after the last one, padded to four digits: a LastClosure of 5 gives
			// "0006" and 1265 gives "1266".
			var mm = StrTools.PadL($"{LastClosure + 1}", 4, '0');
			var il = StrTools.Mid(Sign, 42, 4);
			fi = $"{sn}{rr}{mm}{il}";

			// WorkFolder is joined to the rest of the path with no separator added here.
			QRcodeImgFi = $"{WorkFolder}{SerialNo}_QRCodes\\{fi}_qrc.png";
		}

		private static void LinkToQRcodeToPngFile(string link, string filename)
		{
			var barcode = new BarCode
			{
				Symbology = Symbology.QRCode,
				CodeText = link,
				BackColor = Color.White,
				ForeColor = Color.Black,
				RotationAngle = 0,
				DpiX = 72,
				DpiY = 72,
				Module = (float)1.80
			};

			// The QR content is the default-encoding bytes of the link, which matches the Byte
			// compaction mode set below.
			barcode.CodeBinaryData = Encoding.Default.GetBytes(barcode.CodeText);

			barcode.Options.QRCode.CompactionMode = QRCodeCompactionMode.Byte;
			barcode.Options.QRCode.ErrorLevel = QRCodeErrorLevel.Q;
			barcode.Options.ShowCodeText = false;

			// Fo.CreateByFile is called on the target path before Save writes the image.
			Fo.CreateByFile(filename);
			barcode.Save(filename, DXImageFormat.Png);
		}
	}
}
