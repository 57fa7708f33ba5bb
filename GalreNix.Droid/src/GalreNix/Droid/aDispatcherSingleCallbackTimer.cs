using System;
using Android.OS;

namespace GalreNix.Droid
{
    /// <summary>
    /// The callback that aDispatcherSingleCallbackTimer runs when its delay has passed.
    /// </summary>
    public delegate void SingleDelegateType();

    /// <summary>
    /// Single callback timer that runs a delegate on an Android handler after a delay.
    /// </summary>
    public class aDispatcherSingleCallbackTimer : Java.Lang.Object, Java.Lang.IRunnable  
    {
        private SingleDelegateType                  m_aFunc;
        public bool                                 m_bTimerOperating;
        public Handler                              m_dispatcherCallbackHandler;
        public long                                 m_lDelayMilliSeconds;

        /// <summary>
        /// Constructor for the aDispatcherSingleCallbackTimer.
        /// </summary>
        /// <param name="aFunc"></param>
        /// <param name="delayMilliSeconds"></param>
        public aDispatcherSingleCallbackTimer(SingleDelegateType aFunc, long delayMilliSeconds)
        {
            m_aFunc = aFunc;
            m_bTimerOperating = false;
            // The parameterless Handler binds to the looper of the constructing thread, so
            // construct on a thread that has one (such as the UI thread); the callback then runs
            // on that thread.
            m_dispatcherCallbackHandler = new Handler();
            m_lDelayMilliSeconds = delayMilliSeconds;
        }

        /// <summary>
        /// Runnable required for Android function execution.
        /// </summary>
        public void Run()
        {
            // The flag makes a stale callback do nothing after StopThisTimer. It is cleared before
            // m_aFunc runs so the callback can call Start or RefireCircuit to schedule the next
            // run.
            if (m_bTimerOperating)
            {
                m_bTimerOperating = false;
                if (m_dispatcherCallbackHandler != null)
                {
                    m_dispatcherCallbackHandler.RemoveCallbacks(this);
                }
                if (m_aFunc != null)
                {
                    // Time delay has been met. So  - 
                    // Execute the callback function registered by the instantiator of this class.
                    m_aFunc();
                }
            }
        }
        /// <summary>
        /// This function posts the callback to run after the configured delay.
        /// </summary>
        public void Start()
        {
            // Does nothing while a post is pending, so repeated calls never queue more than one
            // callback.
            if ((!m_bTimerOperating) && (m_dispatcherCallbackHandler != null))
            {
                m_dispatcherCallbackHandler.PostDelayed(this, m_lDelayMilliSeconds);
                m_bTimerOperating = true;
            }
        }
        public void StopThisTimer()
        {
            m_bTimerOperating = false;
            if (m_dispatcherCallbackHandler != null)
            {
                m_dispatcherCallbackHandler.RemoveCallbacks(this);
            }
        }

        /// <summary>
        /// Unlike Start, posts whether or not a run is already pending. It is meant to reschedule
        /// from inside the callback, where Run has already cleared the flag.
        /// </summary>
        public void RefireCircuit()
        {
            if (m_dispatcherCallbackHandler != null)
            {
                m_dispatcherCallbackHandler.PostDelayed(this, m_lDelayMilliSeconds);
            }
            m_bTimerOperating = true;
        }
    }    
}
