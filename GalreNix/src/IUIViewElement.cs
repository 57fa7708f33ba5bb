/*
 * Lets a view host calendar buttons as image or button views and register a loader event handler.
 */
using System;

namespace GalreNix
{
	public interface IUIViewElement
	{
		void AddImageView(ICalendarGUIButton view);
		void AddButtonView(ICalendarGUIButton view);
		void SetEventLoader(EventHandler viewLoader);

	}
}
