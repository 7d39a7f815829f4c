// Stand-in for Unity's AndroidJavaClass: the Android side of the game, not a device. The billing
// stand-in answers every purchase unpaid (`payFalse`) a second later, through SendMessage to the
// GameObject `PayManager` as the Java side's UnitySendMessage would; only a test's own call may
// set payAnswersSuccess. Any call is printed as the device would show it and kept in `calls`.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class AndroidJavaClass
    {
        public static bool payAnswersSuccess;
        public static readonly List<string> calls = new List<string>();

        public AndroidJavaClass(string className) { }

        public void CallStatic(string methodName, params object[] args)
        {
            string call = (methodName + " " + string.Join(" ", args)).TrimEnd();
            calls.Add(call);
            Console.WriteLine("device: " + call);
            if (methodName == "pay")
            {
                string id = args[0].ToString();
                string answer = payAnswersSuccess ? "paySuccess" : "payFalse";
                EngineHost.Later(1, () => GameObject.Find("PayManager")?.SendMessage(answer, id));
            }
        }
    }
}
