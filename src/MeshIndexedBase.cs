public sealed class MeshIndexedBase : MeshBase {
    public short[] Indices;
    /// <summary>
    /// Each call returns a new cursor that starts at zero over this mesh.
    /// </summary>
    public override Cursor CreateCursor() {
        return new SampleCursor {
            Source = this,
            Position = 0
        };
    }
}
