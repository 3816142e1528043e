using UnityEngine;
using Xunit;

// Jobs 1-13: the scripts that need only the engine.
public class EngineJobsTests : SceneTest
{
	[Fact]
	public void CoinFarBehindThePlayerIsRemovedAndANearOneKept()
	{
		Make("Player", new Vector3(0, 0, 20), "Player");
		var far = Make("Far", new Vector3(0, 0, 9)).AddComponent<CoinControl>();
		var near = Make("Near", new Vector3(0, 0, 11)).AddComponent<CoinControl>();
		Host.Run(1.1f);
		Assert.False(far);
		Assert.True(near);
	}
}
