/*
 * Checks how track pieces are laid out, recycled and replaced around the truck, using the base
 * class's StartRun and player loop. PiecesAhead collects the pieces at or past x 0, and Slots
 * turns them into a sorted list of piece indices so a whole layout can be compared in one
 * assertion.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class TrackTests : World
{
	/// <summary>
	/// Width of one track piece in world units; dividing an x position by it gives the piece's
	/// slot.
	/// </summary>
	const float Piece = 40.96f;

	static List<GameObject> PiecesAhead()
	{
		List<GameObject> pieces = new List<GameObject>();
		for (int i = 1; i <= 50; i++)
		{
			// The next line reads the transform directly, so the test relies on all 50 clone names
			// being present.
			GameObject piece = GameObject.Find("PathPart" + i + "(Clone)");
			if (piece.transform.position.x >= 0)
				pieces.Add(piece);
		}
		return pieces;
	}

	static float[] Slots(List<GameObject> pieces)
	{
		// Rounding absorbs small float drift; for example, x 409.6 gives slot 10.
		return pieces.Select(p => (float)System.Math.Round(p.transform.position.x / Piece)).OrderBy(x => x).ToArray();
	}

	[Fact]
	public void TheTrackIsLaidOutAndRecycledAheadOfTheTruck()
	{
		StartRun();
		Assert.Equal(-5 * Piece, GameObject.Find("Start(Clone)").transform.position.x, 2);
		Assert.Equal(Enumerable.Range(0, 15).Select(i => (float)i), Slots(PiecesAhead()));
		// 11 × 40.96 + 1 = 451.56 puts the truck just inside slot 11, and one frame is expected to
		// add slot 15 ahead.
		Truck.transform.position = new Vector3(11 * Piece + 1, 1, 0);
		PlayerLoop.Frame();
		Assert.Equal(Enumerable.Range(0, 16).Select(i => (float)i), Slots(PiecesAhead()));
	}

	[Fact]
	public void ResetPathLaysTheTrackAgainWithItsObstaclesInPlace()
	{
		StartRun();
		Truck.transform.position = new Vector3(13 * Piece, 1, 0);
		PlayerLoop.Run(0.1f);
		Transform crate = GameObject.Find("PathPart1(Clone)").transform.FindChild("Collider").FindChild("Crate");
		crate.localPosition = new Vector3(5, 5, 0);
		crate.gameObject.SetActive(false);
		PathHandlerNew.Instance.ResetPath();
		Assert.Equal(Enumerable.Range(0, 15).Select(i => (float)i), Slots(PiecesAhead()));
		Assert.True(crate.gameObject.activeSelf);
		Assert.Equal(new Vector3(30, 0.5f, 0), crate.localPosition);
	}

	[Fact]
	public void TheRevivePieceTakesThePlaceOfThePieceUnderTheTruck()
	{
		StartRun();
		// The third piece from x 0 is the one the truck is then placed over, 10 units in.
		GameObject under = PiecesAhead().OrderBy(p => p.transform.position.x).ElementAt(2);
		float x = under.transform.position.x;
		Truck.transform.position = new Vector3(x + 10, 1, 0);
		PathHandlerNew.Instance.RevivePath();
		Assert.Equal(x, GameObject.Find("Revive(Clone)").transform.position.x, 2);
		// The replaced piece is expected at x -500, outside the range PiecesAhead collects.
		Assert.Equal(-500, under.transform.position.x);
		// The truck is expected 3 units past the revive piece's start.
		Assert.Equal(new Vector3(x + 3, 1, 0), Truck.transform.position);
	}
}
