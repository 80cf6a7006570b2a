using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// An atom on the board: djq its hex, djr its element and djs its hydrogens, which the puzzle
/// screen raises and lowers as the atom's charge.
/// </summary>
public struct Atom
{
	public readonly Hex djq;

	public readonly AtomType djr;

	public readonly int djs;

	public Atom(Hex hex, AtomType type, int charge)
	{
		djq = hex;
		djr = type;
		djs = charge;
	}
}

/// <summary>
/// A bond between the atoms on dnl and dnm, of order dnn: 1 single, 2 double, 3 triple.
/// </summary>
public struct Bond
{
	public readonly Hex dnl;

	public readonly Hex dnm;

	public readonly int dnn;

	public Bond(Hex from, Hex to, int order)
	{
		dnl = from;
		dnm = to;
		dnn = order;
	}

	public bool Joins(Hex a, Hex b)
	{
		return dnl == a && dnm == b || dnl == b && dnm == a;
	}
}

/// <summary>
/// A beam's place on the outer ring, bjp.
/// </summary>
public struct CellSegment
{
	public readonly Hex bjp;

	public CellSegment(Hex hex)
	{
		bjp = hex;
	}
}

/// <summary>
/// The atoms and bonds on the board, with the beams' places. It never changes: each operation
/// gives a new soup.
/// </summary>
public sealed class AtomSoup
{
	public readonly List<Atom> dju;

	public readonly List<Bond> djv;

	public readonly CellSegment[] djw;

	/// <summary>
	/// No atoms, no bonds, no beams.
	/// </summary>
	public static readonly AtomSoup djx = new AtomSoup(new List<Atom>(), new List<Bond>(), new CellSegment[0]);

	public AtomSoup(List<Atom> atoms, List<Bond> bonds, CellSegment[] beams)
	{
		dju = atoms;
		djv = bonds;
		djw = beams;
	}

	/// <summary>
	/// This soup with the other's atoms and bonds added.
	/// </summary>
	public AtomSoup djz(AtomSoup other)
	{
		return new AtomSoup(dju.Concat(other.dju).ToList(), djv.Concat(other.djv).ToList(), djw);
	}

	/// <summary>
	/// Every atom and bond moved to where the map sends its hexes.
	/// </summary>
	public AtomSoup dka(Func<Hex, Hex> move)
	{
		return new AtomSoup(dju.Select(a => new Atom(move(a.djq), a.djr, a.djs)).ToList(), djv.Select(b => new Bond(move(b.dnl), move(b.dnm), b.dnn)).ToList(), djw);
	}

	/// <summary>
	/// Rotated about the origin, then moved by offset.
	/// </summary>
	public AtomSoup AtHex(HexRotation rotation, Hex offset)
	{
		return dka(hex => hex.Rotated(rotation) + offset);
	}

	/// <summary>
	/// The atoms on the given hexes, and the bonds between two of them, changed by the maps.
	/// </summary>
	public AtomSoup dkc(HexSet hexes, Func<Atom, Atom> changeAtom, Func<Bond, Bond> changeBond)
	{
		return new AtomSoup(dju.Select(a => hexes.Contains(a.djq) ? changeAtom(a) : a).ToList(), djv.Select(b => hexes.Contains(b.dnl) && hexes.Contains(b.dnm) ? changeBond(b) : b).ToList(), djw);
	}

	/// <summary>
	/// Without the atoms on the given hexes and every bond that touches them.
	/// </summary>
	public AtomSoup dke(HexSet hexes)
	{
		return new AtomSoup(dju.Where(a => !hexes.Contains(a.djq)).ToList(), djv.Where(b => !hexes.Contains(b.dnl) && !hexes.Contains(b.dnm)).ToList(), djw);
	}

	/// <summary>
	/// Only the atoms on the given hexes and the bonds between them, with no beams.
	/// </summary>
	public AtomSoup dkf(HexSet hexes)
	{
		return new AtomSoup(dju.Where(a => hexes.Contains(a.djq)).ToList(), djv.Where(b => hexes.Contains(b.dnl) && hexes.Contains(b.dnm)).ToList(), new CellSegment[0]);
	}

	/// <summary>
	/// The bond between a and b with its order changed by delta; a bond that reaches 0 is gone.
	/// </summary>
	public AtomSoup dkg(Hex a, Hex b, int delta)
	{
		int order = djv.Where(bond => bond.Joins(a, b)).Sum(bond => bond.dnn) + delta;
		List<Bond> bonds = djv.Where(bond => !bond.Joins(a, b)).ToList();
		if (order > 0)
		{
			bonds.Add(new Bond(a, b, order));
		}
		return new AtomSoup(dju, bonds, djw);
	}

	public AtomSoup dkh(CellSegment[] beams)
	{
		return new AtomSoup(dju, djv, beams);
	}

	/// <summary>
	/// The beam in the slot moved to another hex.
	/// </summary>
	public AtomSoup dkj(int slot, Hex hex)
	{
		CellSegment[] beams = (CellSegment[])djw.Clone();
		beams[slot] = new CellSegment(hex);
		return new AtomSoup(dju, djv, beams);
	}

	/// <summary>
	/// The hexes that hold an atom.
	/// </summary>
	public HexSet dkk()
	{
		HexSet hexes = new HexSet();
		hexes.cpy(dju.Select(a => a.djq));
		return hexes;
	}

	/// <summary>
	/// The hexes of the molecule the atom on hex belongs to: every atom reached through bonds.
	/// </summary>
	public HexSet dkl(Hex hex)
	{
		HexSet molecule = new HexSet();
		Stack<Hex> open = new Stack<Hex>();
		open.Push(hex);
		while (open.Count > 0)
		{
			Hex next = open.Pop();
			if (molecule.Contains(next) || !dju.Any(a => a.djq == next))
			{
				continue;
			}
			molecule.cpy(new[] { next });
			foreach (Bond bond in djv)
			{
				if (bond.dnl == next)
				{
					open.Push(bond.dnm);
				}
				else if (bond.dnm == next)
				{
					open.Push(bond.dnl);
				}
			}
		}
		return molecule;
	}

	/// <summary>
	/// True when both hold the same atoms and bonds, in any order and either bond direction.
	/// </summary>
	public bool dko(AtomSoup other)
	{
		if (dju.Count != other.dju.Count || djv.Count != other.djv.Count)
		{
			return false;
		}
		return dju.All(a => other.dju.Contains(a)) && djv.All(b => other.djv.Any(o => o.Joins(b.dnl, b.dnm) && o.dnn == b.dnn));
	}

	/// <summary>
	/// How much of the atom's valence is used: its hydrogens and the orders of its bonds.
	/// </summary>
	public int dkp(Hex hex)
	{
		return dju.Where(a => a.djq == hex).Sum(a => a.djs) + djv.Where(b => b.dnl == hex || b.dnm == hex).Sum(b => b.dnn);
	}

	/// <summary>
	/// Draws the soup at board scale with its origin at position.
	/// </summary>
	public void dkq(Vector2 position, bool dimmed)
	{
		Paint(position, 1f, dimmed ? 0.4f : 1f);
	}

	/// <summary>
	/// Draws the soup small, centred on position, as a card icon. While selectedSince is given the
	/// icon fades in from the time of selection; a custom icon is drawn smaller still.
	/// </summary>
	public void PaintInCoords(Vector2 position, Maybe<Time> selectedSince, bool hasCustomIcon)
	{
		if (dju.Count == 0)
		{
			return;
		}
		float alpha = selectedSince.ebl(t => (float)Math.Min(1.0, (Time.Now() - t).ToSeconds() / 0.3)).ValueOrDefault(1f);
		float scale = hasCustomIcon ? 0.25f : 0.4f;
		Vector2 sum = Vector2.Zero;
		foreach (Atom atom in dju)
		{
			sum += HexLayout.Default.ToPixel(atom.djq);
		}
		Paint(position - sum / dju.Count * scale, scale, alpha);
	}

	private void Paint(Vector2 origin, float scale, float alpha)
	{
		foreach (Bond bond in djv)
		{
			DrawBond(bond, origin + HexLayout.Default.ToPixel(bond.dnl) * scale, origin + HexLayout.Default.ToPixel(bond.dnm) * scale, scale, alpha);
		}
		foreach (Atom atom in dju)
		{
			DrawAtom(atom, origin + HexLayout.Default.ToPixel(atom.djq) * scale, scale, alpha);
		}
	}

	public static void DrawBond(Bond bond, Vector2 from, Vector2 to, float scale, float alpha)
	{
		Canvas.DrawLine(from, to, 2f * bond.dnn * scale, Color.Gray(160).WithAlpha(alpha));
	}

	/// <summary>
	/// A square with, at full scale, the element and its hydrogens.
	/// </summary>
	public static void DrawAtom(Atom atom, Vector2 centre, float scale, float alpha)
	{
		Canvas.FillSquareAt(Color.Gray(60).WithAlpha(alpha), centre, 11f * scale);
		if (scale >= 1f)
		{
			string label = (atom.djr == AtomType.Chlorine ? "Cl" : atom.djr.ToString().Substring(0, 1)) + (atom.djs > 0 ? atom.djs.ToString() : string.Empty);
			Canvas.CreateTextOptionsAt(label, centre, Assets.Fonts().small, Color.White.WithAlpha(alpha)).AlignedCenter().AlignedCenterVertically().Draw();
		}
	}
}
