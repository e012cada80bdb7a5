/*
 * Checks small scene scripts: camera cull distances, object enabling near the player, cloth
 * gravity pulses, waypoint movement and the iTween sample's GUI.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class SmallScriptTests
{
	[Fact]
	public void CameraCullsTheLastSixLayersNearer()
	{
		Play.Scene(StaticVariables.str_LsSceneSelected, 0f);
		float[] cull = Play.Find("FPS Camera").GetComponent<Camera>().layerCullDistances;
		// Layers 26 to 31 are culled at 15, 30, 40, 50, 75 and 100 units.
		Assert.Equal(new float[] { 15, 30, 40, 50, 75, 100 }, new[] { cull[26], cull[27], cull[28], cull[29], cull[30], cull[31] });
	}

	[Fact]
	public void ObjectEnablerShowsOnlyObjectsNearThePlayer()
	{
		Play.Fresh();
		// Loaded without a wait, so one frame must suffice for the near house to be turned back
		// on; the far one stays inactive and Find cannot see it.
		StandIn.LoadScene(StaticVariables.str_LsSceneSelected);
		GameObject near = Play.Find("NearHouse");
		near.SetActive(false);
		Play.Wait(Time.FrameStep);
		Assert.True(near.activeSelf);
		Assert.False(Play.Active("FarHouse"));
	}

	[Fact]
	public void TheClothDropsGravityForOneFrameEveryTwentySevenToThirtySeconds()
	{
		Play.Scene(StaticVariables.str_LsSceneSelected, 0f);
		Cloth cloth = Play.Find("Flag").GetComponent<Cloth>();
		List<float> drops = new List<float>();
		// Over 61 s, gravity is off in exactly two frames, the first after 27 to 30.1 s and the
		// second 27 to 30.1 s later.
		while (Time.time < 61f)
		{
			Play.Wait(Time.FrameStep);
			if (!cloth.useGravity) drops.Add(Time.time);
		}
		Assert.Equal(2, drops.Count);
		Assert.InRange(drops[0], 27f, 30.1f);
		Assert.InRange(drops[1] - drops[0], 27f, 30.1f);
	}

	[Fact]
	public void PlayerMovementWalksTheWaypointsThenResetsThePosition()
	{
		GameFlowTests.Start(1f);
		Transform player = FPSPlayer.Instance.transform;
		// Starting at z −8 the player is near −5 after 1 s, then is reset to CharacterPoint.
		player.position = new Vector3(0, 0, -8);
		player.GetComponent<PlayerMovementScript>().SetPlayerToMove();
		Play.Wait(1f);
		Assert.Equal(-5f, player.position.z, 1);
		Play.Wait(3f);
		Assert.True(Play.Logged("RESET POINT"));
		Assert.Equal(Play.Find("CharacterPoint").transform.position, player.position);
	}

	[Fact]
	public void SampleInfoShowsItsLabelsAndOpensTheSite()
	{
		Play.Scene("iTweenSample", 0.1f);
		Assert.Equal(3, StandIn.GuiShown.Count);
		string site = StandIn.GuiShown[2].Trim('[', ']');
		StandIn.ClickGuiButton(site);
		Play.Wait(Time.FrameStep);
		Assert.True(Play.Logged("[OpenURL] " + site));
	}
}
