// Stand-in for MyU3dCallJava, the bridge to the Android (Java) side: JavaEvent(code) prints
// `java: CODE` and returns the Java side's answer. Where the answer is used it is a purchase check
// (553 mission reward, 554 second character / secret documents): 0 = not paid, which stays in force.
// Answer may be set by tests alone (never by a start, command or setting); Engine.Reset puts it back to 0.
using UnityEngine;

public static class MyU3dCallJava
{
	// The Java side's answer: 0 (unpaid). Tests alone may set it.
	public static int Answer;

	static MyU3dCallJava()
	{
		Engine.OnReset += () => Answer = 0;
	}

	public static int JavaEvent(int code)
	{
		Engine.Print("java: " + code);
		return Answer;
	}
}
