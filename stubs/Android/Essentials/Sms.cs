// Stand-in for Xamarin.Essentials' Sms (no device): the message that the device's messaging app would open with is shown on the console; nothing is sent.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public static class Sms
    {
        public static Task ComposeAsync(SmsMessage message)
        {
            Console.WriteLine("sms: compose to " + string.Join(", ", message?.Recipients ?? new List<string>()) + ": " + message?.Body);
            return Task.CompletedTask;
        }
    }

    public class SmsMessage
    {
        public string Body { get; set; }

        public List<string> Recipients { get; set; } = new List<string>();
    }
}
