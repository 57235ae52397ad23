using System.Linq;
using UnityEngine;
using Xunit;

// The engine's scene is one for the whole process, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests {
	static GameObject Load(string level) {
		Levels.Register();
		Player.Load(level);
		Player.Frame();
		return GameObject.Find("Aura");
	}

	static void Run(float seconds) {
		for (int i = 0; i < seconds * 60; i++) Player.Frame();
	}

	[Fact]
	public void AuraEasesOneStepUpAndBack() {
		GameObject aura = Load("Game");
		aura.GetComponent<AuraController>().IncreaseSize();
		Run(1);
		Assert.Equal(1.1f, aura.transform.localScale.y, 3);
		aura.GetComponent<AuraController>().ReduceSize();
		Run(1);
		Assert.Equal(1f, aura.transform.localScale.y, 3);
	}
}
