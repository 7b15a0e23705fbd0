/// <summary>
/// The flight pattern a ballHelper drives; normal is left to physics.
/// </summary>
public enum typeOfBall
{
	normal,
	blinkBall,
	supriseBlinkBall,
	custGravityBall,
	fastBall,
	magicalBall,
	bouncingBall,
	normalTwistBall,
	WTFBall,
	wtfBallTwoStop,
	slowFast,
	fastAndFuriousBall,
	sineWaveBall,
	gugaliBall,
	straightBall,
	slowFastSlowFast,
	bulletBall,
	newRotationalBall
}
