using System;
using System.IO;
using System.Net;
using System.Windows.Forms;
using Cognex.GalnoRia.DataMan.UI.Resources;

namespace Cognex.GalnoRia.DataMan.UI.Panes
{
	/// <summary>
	/// Shows help topics in the main window's help panel. A topic is the path of an HTML page;
	/// when the page is not there (no help is installed), the panel shows the topic's name and
	/// says that help is not installed.
	/// </summary>
	public class WebBrowserHelpManager : IDisposable
	{
		#region Fields

		private WebBrowser mBrowser;

		#endregion

		#region Constructors

		/// <summary>Shows the topics in the given browser control, which stays the caller's.</summary>
		public WebBrowserHelpManager(WebBrowser browser)
		{
			mBrowser = browser;
		}

		#endregion

		#region Properties

		/// <summary>True until disposed.</summary>
		public bool Running
		{
			get { return mBrowser != null; }
		}

		#endregion

		#region Public methods

		/// <summary>Shows the topic's page, or its name and that help is not installed.</summary>
		public void NavigateTo(string topic)
		{
			if (!Running)
				return;
			if (File.Exists(topic))
			{
				mBrowser.Navigate(new Uri(Path.GetFullPath(topic)));
			}
			else
			{
				mBrowser.DocumentText = "<html><body><h1>" + WebUtility.HtmlEncode(Path.GetFileNameWithoutExtension(topic))
					+ "</h1><p>" + WebUtility.HtmlEncode(UIResources.GetString("HelpNotInstalled")) + "</p></body></html>";
			}
		}

		/// <summary>Stops showing topics; the browser control is left to its owner.</summary>
		public void Dispose()
		{
			mBrowser = null;
		}

		#endregion
	}
}
