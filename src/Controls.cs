public class Controls {

	/// <Main> <c> ParallaxingTrigger </c> is true while the run is live: the world scrolls and spawns </Main>
	public static bool ParallaxingTrigger = false;
}
