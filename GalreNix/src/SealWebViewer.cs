/*
 * A WebView with three two-way bindable properties: a report file name, a map of report variables
 * and an email-only flag. The two change callbacks write a new value back onto the control only
 * when its current value reads null or empty. They swallow NullReferenceException, so a binding
 * update never throws from them. EmailSendNow changes no stored value; it only raises a
 * notification under its own name.
 */
using System;
using System.Collections.Generic;

using Xamarin.Forms;

namespace GalreNix
{
	public class SealWebViewer : WebView
	{
		/// <summary>
		/// report file name
		/// </summary>
		public static readonly BindableProperty ReportFileNameProperty =
			BindableProperty.Create("ReportFileName", typeof(string), typeof(SealWebViewer), "", BindingMode.TwoWay, null, OnReportFileNameChanged);

		/// <summary>
		/// The default dictionary is created once, with this static field, so every viewer that
		/// never assigns the property reads that same instance.
		/// </summary>
		public static readonly BindableProperty ReportSQLITE3VariablesProperty =
			BindableProperty.Create("ReportSQLITE3Variables", typeof(Dictionary<string, string>), typeof(SealWebViewer), new Dictionary<string, string>(), BindingMode.TwoWay, null, OnReportSQLITE3VariablesChanged);

		/// <summary>
		/// No change callback is registered, so changes to this flag show up only through
		/// PropertyChanged or the binding itself.
		/// </summary>
		public static readonly BindableProperty EmailReportOnlyProperty =
			BindableProperty.Create("EmailReportOnly", typeof(bool), typeof(SealWebViewer), false, BindingMode.TwoWay, null);

		static void OnReportFileNameChanged(BindableObject bindable, object oldValue, object newValue)
		{
			try
			{
				string sNewText = newValue as string;
				SealWebViewer sealsrwebviewer = bindable as SealWebViewer;

				// A null or non-string new value is ignored; otherwise the value is written back
				// only if the property currently reads null or has length zero.
				if (sNewText != null)
				{
					bool bForceChange = false;
					if (sealsrwebviewer != null)
					{
						if (sealsrwebviewer.ReportFileName == null)
						{
							bForceChange = true;
						}
						/*sealsrwebviewer.ReportFileName is empty string */
						if (bForceChange == false && 0 == sealsrwebviewer.ReportFileName.Length)
						{
							bForceChange = true;
						}
						if (bForceChange)
						{
							sealsrwebviewer.ReportFileName = sNewText;
						}
					}
				}
			}
			catch (NullReferenceException)
			{
			}
		}

		static void OnReportSQLITE3VariablesChanged(BindableObject bindable, object oldValue, object newValue)
		{
			try
			{
				Dictionary<string, string> svprincipalupdateparmsNewText = newValue as Dictionary<string, string>;
				SealWebViewer sealswrvWebViewRender = bindable as SealWebViewer;

				if (svprincipalupdateparmsNewText != null)
				{
					bool bForceChange = false;
					if (sealswrvWebViewRender != null)
					{
						if (sealswrvWebViewRender.ReportSQLITE3Variables == null)
						{
							bForceChange = true;
						}
						// Null and an empty map both count as needing a write; the short-circuit
						// keeps Count from being read on null.
						if (bForceChange == false && 0 == sealswrvWebViewRender.ReportSQLITE3Variables.Count)
						{
							bForceChange = true;
						}
						if (bForceChange)
						{
							sealswrvWebViewRender.ReportSQLITE3Variables = svprincipalupdateparmsNewText;
						}
					}
				}
			}
			catch (NullReferenceException)
			{
			}
		}

		/// <summary>
		/// report file name to display.
		/// </summary>
		public string ReportFileName
		{
			get { return (string)GetValue(ReportFileNameProperty); }
			set { SetValue(ReportFileNameProperty, value); }
		}

		public Dictionary<string, string> ReportSQLITE3Variables
		{
			get { return (Dictionary<string, string>)GetValue(ReportSQLITE3VariablesProperty); }
			set { SetValue(ReportSQLITE3VariablesProperty, value); }
		}

		public bool EmailReportOnly
		{
			get { return (bool)GetValue(EmailReportOnlyProperty); }
			set { SetValue(EmailReportOnlyProperty, value); }
		}

		/// <summary>
		/// Raises PropertyChanged named "EmailSendNow" on every call, whether or not anything
		/// changed.
		/// </summary>
		public void EmailSendNow()
		{
			OnPropertyChanged("EmailSendNow");
		}

	}
}
