// Stand-in for the reward service's plug-in (no rewards are given): the host sets the button's
// state, and the calls print what was asked.
using System;

public static class GiftizBinding
{
	public enum GiftizButtonState { Hidden, Enabled, Active, Warning }

	public static GiftizButtonState giftizButtonState = GiftizButtonState.Hidden;
	public static void buttonClicked () { Console.WriteLine ("GiftizBinding.buttonClicked"); }
	public static void missionComplete () { Console.WriteLine ("GiftizBinding.missionComplete"); }
}
