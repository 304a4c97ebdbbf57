using System;
public class SpeedChangedEventArgs : EventArgs
{
	public float newSpeed; //Defines the new speed of the game

	public SpeedChangedEventArgs(float newSpeed)
	{
		this.newSpeed = newSpeed;
	}
}
