// Stand-in for the Adunion4Unity ad SDK: plain, shows no ads.
public class Adunion4Unity {
	public static readonly Adunion4Unity Instance = new Adunion4Unity();

	public void CloseBanner(){ }
}
