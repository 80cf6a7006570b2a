/*
 * Builds an AtomSoup with a fluent API that walks a cursor over hex cells. The positions stack
 * holds the cursor and starts at the origin. AddAtom places an atom at the cursor. Each bond
 * method links the cursor to the cell offset by (q, r) and moves the cursor there. Pop steps back
 * for branching.
 */
using System.Collections.Generic;
public sealed class AtomSoupBuilder {
	private List<Atom> atoms = new List<Atom>();
	private List<Bond> bonds = new List<Bond>();
	private Stack<Hex> positions = new Stack<Hex>();
	public AtomSoupBuilder() {
		positions.Push(new Hex(0, 0));
	}
	public AtomSoupBuilder AddAtom(AtomType type, int value) {
		atoms.Add(new Atom(positions.Peek(), type, value));
		return this;
	}
	private AtomSoupBuilder AddBond(int bondType, int q, int r) {
		Hex from = positions.Peek();
		Hex to = from + new Hex(q, r);
		bonds.Add(new Bond(from, to, bondType));
		positions.Push(to);
		return this;
	}
	public AtomSoupBuilder AddSingleBond(int q, int r) {
		return AddBond(1, q, r);
	}
	public AtomSoupBuilder AddDoubleBond(int q, int r) {
		return AddBond(2, q, r);
	}
	public AtomSoupBuilder AddTripleBond(int q, int r) {
		return AddBond(3, q, r);
	}
	/// <summary>
	/// If the origin is the only position left, popping it empties the stack, and the next Peek
	/// throws InvalidOperationException.
	/// </summary>
	public AtomSoupBuilder Pop() {
		positions.Pop();
		return this;
	}
	public static implicit operator AtomSoup(AtomSoupBuilder builder) {
		return new AtomSoup(builder.atoms, builder.bonds, new CellSegment[0]);
	}
}
