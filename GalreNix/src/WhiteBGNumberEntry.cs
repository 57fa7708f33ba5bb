/*
 * An Entry that asks the IRadius360XDialogs service to open an integer dialog over its grandparent
 * when it gains focus and on each text change. Before opening the dialog, it subscribes to a
 * cancel message and a done message from MessagingCenter. Cancel only drops both subscriptions.
 * Done reads the dialog's value into Text and then sends a signalled message. UWPEventTextChanged
 * fires only when NotifyUWPTextChanged is called.
 */
using System;

using Xamarin.Forms;
using Xamarin.Essentials;

namespace GalreNix
{
	public class WhiteBGNumberEntry : Entry
	{
		/// <summary>
		/// Do the tap event.
		/// </summary>
		public event EventHandler<string> UWPEventTextChanged;
		/// <summary>
		/// True while the entry holds focus after a focus-triggered open; Unfocused clears it, so
		/// each new focus opens the dialog again.
		/// </summary>
		private bool _bFocuseGained;

		/// <summary>
		/// Constructor
		/// </summary>
		public WhiteBGNumberEntry()
		{
			_bFocuseGained = false;
			this.Focused += WhiteBGNumberEntry_Focused;
			this.TextChanged += WhiteBGNumberEntry_TextChanged;
			this.Unfocused += WhiteBGNumberEntry_Unfocused;
		}

		private void WhiteBGNumberEntry_Unfocused(object sender, FocusEventArgs e)
		{
			_bFocuseGained = false;
		}

		private void WhiteBGNumberEntry_TextChanged(object sender, TextChangedEventArgs e)
		{
			// Each text change also opens the dialog, except the one that writes the dialog's
			// result.
			ActivateNumberEntryBox();
		}

		private void WhiteBGNumberEntry_Focused(object sender, FocusEventArgs e)
		{
			if (_bFocuseGained == false)
			{
				//only do it the first time.
				_bFocuseGained = true;
				ActivateNumberEntryBox();
			}
		}

		/// <summary>
		/// Do the tap event.
		/// </summary>
		public void NotifyUWPTextChanged(string sControlText)
		{
			if (UWPEventTextChanged != null)
			{
				UWPEventTextChanged(this, sControlText);
			}
		}

		private void ActivateNumberEntryBox()
		{
			// Without a parent and a grandparent, nothing is subscribed and no dialog opens,
			// because the grandparent hosts the dialog.
			if (this.Parent != null)
            {
				if (this.Parent.Parent != null)
                {
					// Each handler removes both subscriptions on the first message, so each pair
					// answers a single dialog close.
					MessagingCenter.Subscribe<NavigationMessage>(this, NavigationMessage.eNavigationMessage.Radius360XDialogIntegerCancel.ToString(), (navigationMessage) => {
						try
						{
							MessagingCenter.Unsubscribe<NavigationMessage>(this, NavigationMessage.eNavigationMessage.Radius360XDialogIntegerCancel.ToString());
							MessagingCenter.Unsubscribe<NavigationMessage>(this, NavigationMessage.eNavigationMessage.Radius360XDialogIntegerDone.ToString());
						}
						catch (Exception e)
						{
							Logger.LogError("ActivateNumberEntryBox", "SourceView.NavMessage {0} from {1}", e.Message, NavigationMessage.eNavigationMessage.Radius360XDialogIntegerCancel.ToString());
						}
					});
					MessagingCenter.Subscribe<NavigationMessage>(this, NavigationMessage.eNavigationMessage.Radius360XDialogIntegerDone.ToString(), async (navigationMessage) => {
						try
						{
							MessagingCenter.Unsubscribe<NavigationMessage>(this, NavigationMessage.eNavigationMessage.Radius360XDialogIntegerDone.ToString());
							MessagingCenter.Unsubscribe<NavigationMessage>(this, NavigationMessage.eNavigationMessage.Radius360XDialogIntegerCancel.ToString());
							// Both subscriptions are already gone here, so if this await throws,
							// the catch logs the error and Text keeps its old value.
							string sDateValue = await DependencyService.Get<IRadius360XDialogs>().GetIntegerValue();
							Logger.LogInfo("WhiteBGNumberEntryRenderer", "ActivateNumberEntryBox dialog returned: {0}", sDateValue);
							// Detaching the handler keeps this write from calling
							// ActivateNumberEntryBox and reopening the dialog; it is reattached
							// right after.
							this.TextChanged -= WhiteBGNumberEntry_TextChanged;
							Text = sDateValue;
							this.TextChanged += WhiteBGNumberEntry_TextChanged;
							// Sent only after Text holds the new value, so listeners for this
							// message read the updated text.
							MessagingCenter.Send<NavigationMessage>(new NavigationMessage { Parameter = "" }, NavigationMessage.eNavigationMessage.Radius360XDialogIntegerSignalled.ToString());
						}
						catch (Exception e)
						{
							Logger.LogError("WhiteBGNumberEntryRenderer", "SourceView.NavMessage {0} from {1}", e.Message, NavigationMessage.eNavigationMessage.Radius360XDialogIntegerDone.ToString());
						}
					});
					StartIntegerDialog("Enter Number");
				}
            }
		}

		/// <summary>
		/// Opens the integer dialog for this number entry box.
		/// </summary>
		/// <param name="sTitle">dialog title</param>
		public void StartIntegerDialog(string sTitle)
		{
			if (this.Parent != null)
			{
				if (this.Parent.Parent != null)
				{
					// Opens with an initial value of 0, using the grandparent element as the host.
					DependencyService.Get<IRadius360XDialogs>().StartIntegerDialog(sTitle, 0, false, this.Parent.Parent);
				}
			}
		}
	}
}
