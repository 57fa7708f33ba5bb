using System.Collections.Generic;

using Android.Speech.Tts;

using Application = Android.App.Application;
using Context = Android.Content.Context;
using Object = Java.Lang.Object;

namespace GalreNix.Droid
{
	//Object needed for speech patterns 
	public class TextToSpeech_Android : Object, ITextToSpeech, TextToSpeech.IOnInitListener
	{
		TextToSpeech speaker; //Speaker Object
		string toSpeak; //Real text to be spoken after OnInit


        /// <summary>
        /// The first call only creates the engine, and OnInit speaks the stored text once the
        /// engine is ready. Later calls speak at once, and Flush drops any queued speech.
        /// </summary>
        public void speak(string text, IndigoContentPage page)
		{
			if (page == null) return;

			if(page != null)
			{
				if (page.AndroidContext is Context context)
				{
                    toSpeak = text;
					if (speaker == null)
					{ //initialize the instance
						speaker = new TextToSpeech(context, this);
					}
					else
					{ //do you job
						var map = new Dictionary<string, string>();
						speaker.Speak(toSpeak, QueueMode.Flush, map);
					}
					return;
				}			
			}
			return;
		}
		/// <summary>
		/// Speaks only after a successful init.
		/// </summary>
		public void OnInit(OperationResult status)
		{
			//when Context has been set, you may perform a speak
			//initialize.
			if (status.Equals(OperationResult.Success))
			{
				var map = new Dictionary<string, string>();
				speaker.Speak(toSpeak, QueueMode.Flush, map);

			}
			return;
		}
	}
}
