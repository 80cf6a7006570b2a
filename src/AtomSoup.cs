using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// An atom on the board. Charge counts its hydrogens, which the puzzle screen raises and lowers as
/// the atom's charge.
/// </summary>
public struct Atom
{
	public readonly Hex Location;

	public readonly AtomType Element;

	public readonly int Charge;

	public Atom(Hex hex, AtomType type, int charge)
	{
		Location = hex;
		Element = type;
		Charge = charge;
	}
}

/// <summary>
/// A bond between two atoms; Order is 1 single, 2 double, 3 triple.
/// </summary>
public struct Bond
{
	public readonly Hex From;

	public readonly Hex To;

	public readonly int Order;

	public Bond(Hex from, Hex to, int order)
	{
		From = from;
		To = to;
		Order = order;
	}

	public bool Joins(Hex a, Hex b)
	{
		return From == a && To == b || From == b && To == a;
	}
}

/// <summary>
/// A beam's place on the outer ring.
/// </summary>
public struct CellSegment
{
	public readonly Hex Location;

	public CellSegment(Hex hex)
	{
		Location = hex;
	}
}

/// <summary>
/// The atoms and bonds on the board, with the beams' places. It never changes: each operation
/// gives a new soup.
/// </summary>
public sealed class AtomSoup
{
	public readonly List<Atom> Atoms;

	public readonly List<Bond> Bonds;

	public readonly CellSegment[] Beams;

	/// <summary>
	/// No atoms, no bonds, no beams.
	/// </summary>
	public static readonly AtomSoup Empty = new AtomSoup(new List<Atom>(), new List<Bond>(), new CellSegment[0]);

	public AtomSoup(List<Atom> atoms, List<Bond> bonds, CellSegment[] beams)
	{
		Atoms = atoms;
		Bonds = bonds;
		Beams = beams;
	}

	/// <summary>
	/// This soup with the other's atoms and bonds added.
	/// </summary>
	public AtomSoup WithAdded(AtomSoup other)
	{
		return new AtomSoup(Atoms.Concat(other.Atoms).ToList(), Bonds.Concat(other.Bonds).ToList(), Beams);
	}

	/// <summary>
	/// Every atom and bond moved to where the map sends its hexes.
	/// </summary>
	public AtomSoup MapHexes(Func<Hex, Hex> move)
	{
		return new AtomSoup(Atoms.Select(a => new Atom(move(a.Location), a.Element, a.Charge)).ToList(), Bonds.Select(b => new Bond(move(b.From), move(b.To), b.Order)).ToList(), Beams);
	}

	/// <summary>
	/// Rotated about the origin, then moved by offset.
	/// </summary>
	public AtomSoup AtHex(HexRotation rotation, Hex offset)
	{
		return MapHexes(hex => hex.Rotated(rotation) + offset);
	}

	/// <summary>
	/// The atoms on the given hexes, and the bonds between two of them, changed by the maps.
	/// </summary>
	public AtomSoup ChangedAt(HexSet hexes, Func<Atom, Atom> changeAtom, Func<Bond, Bond> changeBond)
	{
		return new AtomSoup(Atoms.Select(a => hexes.Contains(a.Location) ? changeAtom(a) : a).ToList(), Bonds.Select(b => hexes.Contains(b.From) && hexes.Contains(b.To) ? changeBond(b) : b).ToList(), Beams);
	}

	/// <summary>
	/// Without the atoms on the given hexes and every bond that touches them.
	/// </summary>
	public AtomSoup Without(HexSet hexes)
	{
		return new AtomSoup(Atoms.Where(a => !hexes.Contains(a.Location)).ToList(), Bonds.Where(b => !hexes.Contains(b.From) && !hexes.Contains(b.To)).ToList(), Beams);
	}

	/// <summary>
	/// Only the atoms on the given hexes and the bonds between them, with no beams.
	/// </summary>
	public AtomSoup Subset(HexSet hexes)
	{
		return new AtomSoup(Atoms.Where(a => hexes.Contains(a.Location)).ToList(), Bonds.Where(b => hexes.Contains(b.From) && hexes.Contains(b.To)).ToList(), new CellSegment[0]);
	}

	/// <summary>
	/// The bond between a and b with its order changed by delta; a bond that reaches 0 is gone.
	/// </summary>
	public AtomSoup AdjustBond(Hex a, Hex b, int delta)
	{
		int order = Bonds.Where(bond => bond.Joins(a, b)).Sum(bond => bond.Order) + delta;
		List<Bond> bonds = Bonds.Where(bond => !bond.Joins(a, b)).ToList();
		if (order > 0)
		{
			bonds.Add(new Bond(a, b, order));
		}
		return new AtomSoup(Atoms, bonds, Beams);
	}

	public AtomSoup WithBeams(CellSegment[] beams)
	{
		return new AtomSoup(Atoms, Bonds, beams);
	}

	/// <summary>
	/// The beam in the slot moved to another hex.
	/// </summary>
	public AtomSoup WithBeamMoved(int slot, Hex hex)
	{
		CellSegment[] beams = (CellSegment[])Beams.Clone();
		beams[slot] = new CellSegment(hex);
		return new AtomSoup(Atoms, Bonds, beams);
	}

	/// <summary>
	/// The hexes that hold an atom.
	/// </summary>
	public HexSet GetAtomHexes()
	{
		HexSet hexes = new HexSet();
		hexes.AddRange(Atoms.Select(a => a.Location));
		return hexes;
	}

	/// <summary>
	/// The hexes of the molecule the atom on hex belongs to: every atom reached through bonds.
	/// </summary>
	public HexSet GetMoleculeHexes(Hex hex)
	{
		HexSet molecule = new HexSet();
		Stack<Hex> open = new Stack<Hex>();
		open.Push(hex);
		while (open.Count > 0)
		{
			Hex next = open.Pop();
			if (molecule.Contains(next) || !Atoms.Any(a => a.Location == next))
			{
				continue;
			}
			molecule.AddRange(new[] { next });
			foreach (Bond bond in Bonds)
			{
				if (bond.From == next)
				{
					open.Push(bond.To);
				}
				else if (bond.To == next)
				{
					open.Push(bond.From);
				}
			}
		}
		return molecule;
	}

	/// <summary>
	/// True when both hold the same atoms and bonds, in any order and either bond direction.
	/// </summary>
	public bool SameAs(AtomSoup other)
	{
		if (Atoms.Count != other.Atoms.Count || Bonds.Count != other.Bonds.Count)
		{
			return false;
		}
		return Atoms.All(a => other.Atoms.Contains(a)) && Bonds.All(b => other.Bonds.Any(o => o.Joins(b.From, b.To) && o.Order == b.Order));
	}

	/// <summary>
	/// How much of the atom's valence is used: its hydrogens and the orders of its bonds.
	/// </summary>
	public int GetUsedValence(Hex hex)
	{
		return Atoms.Where(a => a.Location == hex).Sum(a => a.Charge) + Bonds.Where(b => b.From == hex || b.To == hex).Sum(b => b.Order);
	}

	/// <summary>
	/// Draws the soup at board scale with its origin at position.
	/// </summary>
	public void PaintOnBoard(Vector2 position, bool dimmed)
	{
		Paint(position, 1f, dimmed ? 0.4f : 1f);
	}

	/// <summary>
	/// Draws the soup small, centred on position, as a card icon. While selectedSince is given the
	/// icon fades in from the time of selection; a custom icon is drawn smaller still.
	/// </summary>
	public void PaintInCoords(Vector2 position, Maybe<Time> selectedSince, bool hasCustomIcon)
	{
		if (Atoms.Count == 0)
		{
			return;
		}
		float alpha = selectedSince.Map(t => (float)Math.Min(1.0, (Time.Now() - t).ToSeconds() / 0.3)).ValueOrDefault(1f);
		float scale = hasCustomIcon ? 0.25f : 0.4f;
		Vector2 sum = Vector2.Zero;
		foreach (Atom atom in Atoms)
		{
			sum += HexLayout.Default.ToPixel(atom.Location);
		}
		Paint(position - sum / Atoms.Count * scale, scale, alpha);
	}

	private void Paint(Vector2 origin, float scale, float alpha)
	{
		foreach (Bond bond in Bonds)
		{
			DrawBond(bond, origin + HexLayout.Default.ToPixel(bond.From) * scale, origin + HexLayout.Default.ToPixel(bond.To) * scale, scale, alpha);
		}
		foreach (Atom atom in Atoms)
		{
			DrawAtom(atom, origin + HexLayout.Default.ToPixel(atom.Location) * scale, scale, alpha);
		}
	}

	public static void DrawBond(Bond bond, Vector2 from, Vector2 to, float scale, float alpha)
	{
		Canvas.DrawLine(from, to, 2f * bond.Order * scale, Color.Gray(160).WithAlpha(alpha));
	}

	/// <summary>
	/// A square with, at full scale, the element and its hydrogens.
	/// </summary>
	public static void DrawAtom(Atom atom, Vector2 centre, float scale, float alpha)
	{
		Canvas.FillSquareAt(Color.Gray(60).WithAlpha(alpha), centre, 11f * scale);
		if (scale >= 1f)
		{
			string label = (atom.Element == AtomType.Chlorine ? "Cl" : atom.Element.ToString().Substring(0, 1)) + (atom.Charge > 0 ? atom.Charge.ToString() : string.Empty);
			Canvas.CreateTextOptionsAt(label, centre, Assets.Fonts().small, Color.White.WithAlpha(alpha)).AlignedCenter().AlignedCenterVertically().Draw();
		}
	}
}
