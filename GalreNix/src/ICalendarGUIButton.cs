/*
 * Lists what a calendar cell button must support so that shared code can drive it. It covers
 * marking and bordering header buttons and styling day buttons as disabled, normal or selected. It
 * also takes the frame, title, image, font, border and visibility, and wires press and click
 * handlers.
 */
using System;

namespace GalreNix
{
	public interface ICalendarGUIButton
	{
		// Header Buttons
		void SetIsHeaderButton();
		bool IsButtonHeader();
		void SetBorderHeader();

		// Day Buttons
		void SetButtonDisabled();
		/// <summary>
		/// Both day-button styling calls take a flag telling whether the day lies inside the month.
		/// </summary>
		void SetButtonNormal( bool bIsInsideMonth );
		void SetButtonSelected(bool bIsInsideMonth);

		void SetHorizontalAlignmentCenter();

		// Events
		void SetEventPressed(EventHandler click);
		/// <summary>
		/// Clicked takes a typed handler that receives CalendarUIButtonEventArgs, while pressed
		/// takes a plain EventHandler.
		/// </summary>
		void SetEventClicked(EventHandler<CalendarUIButtonEventArgs> click);
		void SetEventInternal();
		void SetDate(DateTime date);
		void SetImage(string sImageName);
		void SetTitle(string sTitle);
		void SetTitleColor(bool bBlack);
		void SetGrayBorder(float fGray, float fThickness);
		void SetFontNormal();
		void SetFontBold();
	
		void SetFrame(int x, int y, int width, int height);

		void SetVisible();
		void SetHidden();
		void SetSingleLine();
		void SetMultiLine();
	}
}
