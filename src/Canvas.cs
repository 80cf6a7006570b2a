/*
 * Batches 2D quads (textured rectangles, lines, nine-slice panels, font glyphs and fills) into
 * vertex and index lists kept in a CanvasState held by GameLogic.Instance, then replays them as
 * draw calls. Most setters that change render state (target, shader, texture, sampler, frame
 * bounds, drawing on or off) first call FlushBatch, which closes the current run of indices as a
 * DrawCommand that carries a copy of the state in effect. Flush uploads all vertices and indices
 * into one dynamic mesh and then runs the queued commands in order, either clearing a target or
 * binding state and drawing an index range. Begin must run first, because it creates the mesh and
 * the texture and sampler slot arrays that later calls index into. DrawText lays out text one line
 * at a time, with a measuring pass and then a drawing pass, and reads inline markup characters
 * through the TextLayoutState helper.
 */
using System;
using System.Linq;

/// <summary>
/// All members are static, but every call reads and writes the same CanvasState, so calls from
/// different places share one batch and one current state.
/// </summary>
public static class Canvas
{
    /// <summary>
    /// Each call reads the state through GameLogic.Instance again, so the lists and the current
    /// state belong to whatever instance is active at that moment.
    /// </summary>
    private static CanvasState GetState()
    {
        return GameLogic.Instance.Canvas;
    }

    public static void Begin(ShaderProgram textShader)
    {
        GetState().TextShader = textShader;
        // The mesh capacity of 131072 vertices and 196608 indices must stay in step with the
        // limits checked in EnsureCapacity. 196608 is 1.5 times 131072, which matches six indices
        // for every four vertices of a quad.
        GetState().Mesh = Presenter.CreateDynamicMesh(131072, 196608);
        GetState().Current.EnableDrawing = true;
        GetState().Current.EnableEvenCoordinateRounding = true;
        // Both arrays are sized to the presenter's slot count, so SetTextureSlot and SetSampler
        // accept slot indexes from 0 up to SlotCount minus one.
        GetState().Current.Textures = new Texture[Presenter.SlotCount];
        GetState().Current.Samplers = new Sampler[Presenter.SlotCount];
    }

    /// <summary>
    /// Uploads the whole frame's geometry once, then runs every queued command against that single
    /// mesh. Each draw command names only its own index range and base vertex.
    /// </summary>
    public static void Flush()
    {
        // Closes the run still open after the last draw call; without this the final quads would
        // be uploaded but no command would draw them.
        FlushBatch();
        // The CPU lists are copied and then cleared, so the next frame starts at offset 0 while
        // the commands still point into the uploaded mesh.
        Presenter.UpdateMesh(GetState().Mesh, GetState().Vertices.ToArray(), GetState().Indices.ToArray());
        GetState().Vertices.Clear();
        GetState().Indices.Clear();
        GetState().BatchVertexStart = 0;
        GetState().BatchIndexStart = 0;

        // Commands run in the order they were queued, so a clear queued between two batches lands
        // between them on the GPU as well.
        foreach (DrawCommand command in GetState().Commands)
        {
            Color overrideColor;
            // Commands queued by QueueClear carry a clear color and only clear their target.
            // Commands with no clear color bind their saved state and draw.
            if (command.ClearColor.TryGetValue(out overrideColor))
            {
                RenderTarget target = command.State.Target;

                target.SetClearColor(overrideColor);
                target.Activate();
                target.Clear();
            }
            else
            {
                // Every piece of state is bound again for each command from its own snapshot, so a
                // command never depends on what the previous one left bound.
                command.State.Target.Bind();
                Presenter.SetShaderProgram(command.State.Shader);
                Presenter.SetViewAndProjection(command.State.ViewMatrix, command.State.ProjectionMatrix);
                Presenter.SetViewport(0.0f, command.State.PerFrameBounds);
                Presenter.SetWorldMatrix(Matrix4.Identity(), Color.White);
                Presenter.BindTextures(command.State.Textures);
                Presenter.BindSamplers(command.State.Samplers);
                // VertexStart is passed as the base vertex, because AddQuad writes indices
                // relative to the start of their batch rather than to the start of the mesh.
                Presenter.DrawMesh(command.Mesh, command.IndexCount, command.IndexStart, command.VertexStart);
            }
        }
        // Commands are dropped once they have run; the mesh is kept and is refilled by the next
        // Flush.
        GetState().Commands.Clear();
    }

    /// <summary>
    /// Queues a clear of the current target in draw order. While drawing is paused the request is
    /// dropped.
    /// </summary>
    public static void QueueClear(Color color)
    {
        if (GetState().Current.EnableDrawing)
        {
            // Flushes first so quads added before the clear get a command that comes before it,
            // and are therefore drawn under whatever follows.
            FlushBatch();
            GetState().Commands.Add(new DrawCommand() { State = GetState().Current.Copy(), ClearColor = color });
        }
    }

    /// <summary>
    /// Turns the indices added since the last flush into one DrawCommand, then moves the batch
    /// start to the end of the lists.
    /// </summary>
    private static void FlushBatch()
    {
        // Example: with 18 indices in the list and BatchIndexStart at 6, the span is 12, which is
        // two quads.
        int indexSpan = GetState().Indices.Count() - GetState().BatchIndexStart;
        
        // When drawing is paused, the quads added in the meantime stay in the lists, but no
        // command points at them. They are uploaded and never drawn.
        if (GetState().Current.EnableDrawing && indexSpan > 0)
        {
            GetState().Commands.Add(new DrawCommand()
            {
                State = GetState().Current.Copy(),
                Mesh = GetState().Mesh,
                VertexStart = GetState().BatchVertexStart,
                IndexStart = GetState().BatchIndexStart,
                IndexCount = indexSpan
            });
        }
        // The batch start moves even when no command was added, so the next batch never picks up
        // quads from a paused span.
        GetState().BatchVertexStart = GetState().Vertices.Count();
        GetState().BatchIndexStart = GetState().Indices.Count();
    }

    /// <summary>
    /// Returns a scope holding a copy of the current state; it is meant to be passed back to
    /// RestoreState.
    /// </summary>
    public static CanvasStateScope SaveState()
    {
        return new CanvasStateScope(GetState().Current.Copy());
    }

    /// <summary>
    /// Flushes under the temporary state before switching back, so quads added inside a saved scope
    /// keep the settings they were added with.
    /// </summary>
    public static void RestoreState(CanvasStateScope saved)
    {
        FlushBatch();
        GetState().Current = saved.State;
    }

    public static void UseTarget(RenderTarget target)
    {
        UseTargetScaled(target, Matrix4.Identity());
    }

    /// <summary>
    /// Builds an orthographic projection sized to the full target, then scales it by the ratio of
    /// content size to full size. Example: a 1024×1024 target with 800×600 content gets a scale of
    /// (0.78125, 0.5859375, 1).
    /// </summary>
    public static void UseTargetScaled(RenderTarget target, Matrix4 view)
    {
        // The projection is flipped only on the alternate backend and only for targets that are
        // not the back buffer.
        bool flip = Presenter.UsesAlternateBackend() && !target.IsBackBuffer();
        Matrix4 projection = Matrix4.Orthographic(target.GetSize(), flip);
        Vector3 scale = new Vector3(target.GetContentSize().X / target.GetSize().X, target.GetContentSize().Y / target.GetSize().Y, 1.0f);
        projection *= Matrix4.Scale(scale);
        SetTargetWithMatrices(target, projection, view);
    }

    /// <summary>
    /// Null targets stop execution here. Otherwise the batch is closed before the target and both
    /// matrices change together.
    /// </summary>
    public static void SetTargetWithMatrices(RenderTarget target, Matrix4 projection, Matrix4 view)
    {
        if (target == null)
        {
            throw new DebugAbortException(StringTable.Get(-320504776));
        }
        FlushBatch();
        GetState().Current.Target = target;
        GetState().Current.ProjectionMatrix = projection;
        GetState().Current.ViewMatrix = view;
    }

    public static RenderTarget GetTarget()
    {
        return GetState().Current.Target;
    }

    public static void SetShader(ShaderProgram shader)
    {
        if (shader == null)
        {
            throw new DebugAbortException(StringTable.Get(-320504732));
        }
        FlushBatch();
        GetState().Current.Shader = shader;
    }

    public static void SetFrameBounds(Bounds2 bounds)
    {
        FlushBatch();
        GetState().Current.PerFrameBounds = bounds;
    }

    public static void SetTexture(Texture texture)
    {
        SetTextureSlot(0, texture);
    }

    /// <summary>
    /// Rejects a missing texture or one whose Handle is zero before flushing. The slot must lie
    /// within the arrays created by Begin.
    /// </summary>
    public static void SetTextureSlot(int slot, Texture texture)
    {
        if (texture == null || texture.Handle == IntPtr.Zero)
        {
            throw new DebugAbortException(StringTable.Get(-320504709));
        }
        // The flush happens before the slot changes, so earlier quads stay bound to the texture
        // they were added with.
        FlushBatch();
        GetState().Current.Textures[slot] = texture;
    }

    public static void SetSampler(int slot, Sampler sampler)
    {
        FlushBatch();
        GetState().Current.Samplers[slot] = sampler;
    }

    /// <summary>
    /// Pausing and resuming both close the current batch first, so the flag is stored in the
    /// snapshot of exactly the quads it applies to.
    /// </summary>
    public static void PauseDrawing()
    {
        FlushBatch();
        GetState().Current.EnableDrawing = false;
    }

    public static void ResumeDrawing()
    {
        FlushBatch();
        GetState().Current.EnableDrawing = true;
    }

    /// <summary>
    /// This flag and TexCoord1 are changed without a flush. They take effect in whichever batch is
    /// open, or are read into vertices when those vertices are built.
    /// </summary>
    public static void DisableEvenRounding()
    {
        GetState().Current.EnableEvenCoordinateRounding = false;
    }

    public static void EnableEvenRounding()
    {
        GetState().Current.EnableEvenCoordinateRounding = true;
    }

    public static void SetTexCoord1(Vector2 texCoord)
    {
        GetState().Current.TexCoord1 = texCoord;
    }

    /// <summary>
    /// Runs three checks in order: one request larger than the mesh, the total exceeding the mesh,
    /// and the current batch exceeding 64000 vertices.
    /// </summary>
    private static void EnsureCapacity(int vertexCount, int indexCount)
    {
        // Both limits match the mesh created in Begin.
        if (vertexCount > 131072 || indexCount > 196608)
        {
            throw new DebugAbortException(StringTable.Get(-320504675));
        }
        if (GetState().Vertices.Count() + vertexCount > 131072 || GetState().Indices.Count() + indexCount > 196608)
        {
            throw new DebugAbortException(StringTable.Get(-320504631));
        }
        // The batch limit keeps batch-relative vertex numbers below 64000 + 4. AddQuad stores
        // those numbers as ushort indices, which can hold values up to 65535.
        if ((GetState().Vertices.Count() - GetState().BatchVertexStart) + vertexCount > 64000)
        {
            throw new DebugAbortException(StringTable.Get(-320504591));
        }
    }

    /// <summary>
    /// Appends one quad as the two triangles (0,1,2) and (0,2,3), with vertices given clockwise
    /// from top-left in the draw helpers. Indices count from the start of the current batch.
    /// </summary>
    public static void AddQuad(Texture texture, MeshVertex v0, MeshVertex v1, MeshVertex v2, MeshVertex v3)
    {
        // A different texture goes through SetTexture, which flushes first; quads that keep the
        // same texture stay in one batch.
        if (texture != GetState().Current.Textures[0])
        {
            SetTexture(texture);
        }
        EnsureCapacity(4, 6);
        // Example: with 100 vertices in the list and BatchVertexStart at 40, the new quad's
        // indices are 60..63.
        int baseIndex = GetState().Vertices.Count() - GetState().BatchVertexStart;
        GetState().Vertices.Add(v0);
        GetState().Vertices.Add(v1);
        GetState().Vertices.Add(v2);
        GetState().Vertices.Add(v3);
        GetState().Indices.Add((ushort)baseIndex);
        GetState().Indices.Add((ushort)(baseIndex + 1));
        GetState().Indices.Add((ushort)(baseIndex + 2));
        GetState().Indices.Add((ushort)baseIndex);
        GetState().Indices.Add((ushort)(baseIndex + 2));
        GetState().Indices.Add((ushort)(baseIndex + 3));
    }

    public static void DrawTexture(Texture texture, Color color, Vector2 position)
    {
        DrawTextureRect(texture, color, position, texture.Size);
    }

    public static void DrawTextureAt(Texture texture, Vector2 position)
    {
        DrawTextureRect(texture, Color.White, position, texture.Size);
    }

    /// <summary>
    /// Maps the unit square through transform, so the transform alone sets position, size and
    /// rotation, and the texture covers it from UV (0,0) to (1,1).
    /// </summary>
    public static void DrawTextureTransformed(Texture texture, Color color, Matrix4 transform)
    {
        // Y points up in these quads: the top corners sit at y = 1 and take v = 1.
        Vector3 topLeft = transform.Transform(new Vector3(0f, 1f, 0f));
        Vector3 topRight = transform.Transform(new Vector3(1f, 1f, 0f));
        Vector3 bottomRight = transform.Transform(new Vector3(1f, 0f, 0f));
        Vector3 bottomLeft = transform.Transform(new Vector3(0f, 0f, 0f));
        Vector3 norm = new Vector3(0f, 0f, -1f);
        Vector2 texCoord = GetState().Current.TexCoord1;
        PackedColor packedColor = color.WithPremultipliedAlpha().Packed();
        AddQuad(texture, new MeshVertex(topLeft, norm, new Vector2(0f, 1f), texCoord, packedColor), new MeshVertex(topRight, norm, new Vector2(1f, 1f), texCoord, packedColor), new MeshVertex(bottomRight, norm, new Vector2(1f, 0f), texCoord, packedColor), new MeshVertex(bottomLeft, norm, new Vector2(0f, 0f), texCoord, packedColor));
    }

    /// <summary>
    /// Draws an axis-aligned rectangle whose bottom-left corner is position. UV v = 1 goes to the
    /// top edge, which matches the y-up layout.
    /// </summary>
    public static void DrawTextureRect(Texture texture, Color color, Vector2 position, Vector2 size)
    {
        float left = position.X;
        float right = position.X + size.X;
        float bottom = position.Y;
        float top = position.Y + size.Y;
        Vector3 norm = new Vector3(0f, 0f, -1f);
        Vector2 texCoord = GetState().Current.TexCoord1;
        PackedColor packedColor = color.WithPremultipliedAlpha().Packed();
        AddQuad(texture, new MeshVertex(new Vector3(left, top, 0f), norm, new Vector2(0f, 1f), texCoord, packedColor), new MeshVertex(new Vector3(right, top, 0f), norm, new Vector2(1f, 1f), texCoord, packedColor), new MeshVertex(new Vector3(right, bottom, 0f), norm, new Vector2(1f, 0f), texCoord, packedColor), new MeshVertex(new Vector3(left, bottom, 0f), norm, new Vector2(0f, 0f), texCoord, packedColor));
    }

    /// <summary>
    /// Same corner layout as DrawTextureRect, but the UVs come from the uv bounds, so only that
    /// region of the texture is shown, stretched to size.
    /// </summary>
    public static void DrawTextureSubRect(Texture texture, Color color, Vector2 position, Vector2 size, Bounds2 uv)
    {
        float left = position.X;
        float right = position.X + size.X;
        float bottom = position.Y;
        float top = position.Y + size.Y;
        Vector3 norm = new Vector3(0f, 0f, -1f);
        Vector2 texCoord = GetState().Current.TexCoord1;
        PackedColor packedColor = color.WithPremultipliedAlpha().Packed();
        AddQuad(texture, new MeshVertex(new Vector3(left, top, 0f), norm, new Vector2(uv.Min.X, uv.Max.Y), texCoord, packedColor), new MeshVertex(new Vector3(right, top, 0f), norm, new Vector2(uv.Max.X, uv.Max.Y), texCoord, packedColor), new MeshVertex(new Vector3(right, bottom, 0f), norm, new Vector2(uv.Max.X, uv.Min.Y), texCoord, packedColor), new MeshVertex(new Vector3(left, bottom, 0f), norm, new Vector2(uv.Min.X, uv.Min.Y), texCoord, packedColor));
    }

    public static void DrawTextureBoundsTransformed(Texture texture, Color color, Bounds2 uv, Matrix4 transform)
    {
        Vector3 topLeft = transform.Transform(new Vector3(0f, 1f, 0f));
        Vector3 topRight = transform.Transform(new Vector3(1f, 1f, 0f));
        Vector3 bottomRight = transform.Transform(new Vector3(1f, 0f, 0f));
        Vector3 bottomLeft = transform.Transform(new Vector3(0f, 0f, 0f));
        Vector3 norm = new Vector3(0f, 0f, -1f);
        float uMin = uv.Min.X;
        float uMax = uv.Max.X;
        float vMin = uv.Min.Y;
        float vMax = uv.Max.Y;
        Vector2 texCoord = GetState().Current.TexCoord1;
        PackedColor packedColor = color.WithPremultipliedAlpha().Packed();
        AddQuad(texture, new MeshVertex(topLeft, norm, new Vector2(uMin, vMax), texCoord, packedColor), new MeshVertex(topRight, norm, new Vector2(uMax, vMax), texCoord, packedColor), new MeshVertex(bottomRight, norm, new Vector2(uMax, vMin), texCoord, packedColor), new MeshVertex(bottomLeft, norm, new Vector2(uMin, vMin), texCoord, packedColor));
    }

    /// <summary>
    /// Rotates by picking which unit-square UV corner each screen corner receives, then mirrors in
    /// unit space, then maps the result into the uv rectangle. The order matters: flipping after
    /// the remap would mirror around 0..1 rather than around uv.
    /// </summary>
    public static void DrawTextureRotated(Texture texture, Color color, Vector2 position, Vector2 size, Bounds2 uv, QuarterTurn rotation, FlipMode flip)
    {
        float left = position.X;
        float right = position.X + size.X;
        float bottom = position.Y;
        float top = position.Y + size.Y;
        Vector3 norm = new Vector3(0f, 0f, -1f);
        Vector2 texCoord = GetState().Current.TexCoord1;
        PackedColor packedColor = color.WithPremultipliedAlpha().Packed();
        // Corner numbers 0..3 stand for UV (0,1), (1,1), (1,0), (0,0) going clockwise from
        // top-left. Adding the rotation's integer value moves every screen corner along that
        // cycle, and the +4 keeps the remainder non-negative for values down to -4.
        int corner0 = ((int)rotation + 4) % 4;
        int corner1 = ((int)rotation + 5) % 4;
        int corner2 = ((int)rotation + 6) % 4;
        int corner3 = ((int)rotation + 7) % 4;
        // Example: if the rotation's integer value is 1, top-left takes corner 1, which is (1,1),
        // and top-right takes corner 2, which is (1,0); the image turns one step.
        Vector2 uvTopLeft = new Vector2((corner0 == 1 || corner0 == 2) ? 1f : 0f, (corner0 == 0 || corner0 == 1) ? 1f : 0f);
        Vector2 uvTopRight = new Vector2((corner1 == 1 || corner1 == 2) ? 1f : 0f, (corner1 == 0 || corner1 == 1) ? 1f : 0f);
        Vector2 uvBottomRight = new Vector2((corner2 == 1 || corner2 == 2) ? 1f : 0f, (corner2 == 0 || corner2 == 1) ? 1f : 0f);
        Vector2 uvBottomLeft = new Vector2((corner3 == 1 || corner3 == 2) ? 1f : 0f, (corner3 == 0 || corner3 == 1) ? 1f : 0f);
        // The flags are tested one at a time, so a value with both bits mirrors on both axes.
        if ((flip & FlipMode.Horizontal) == FlipMode.Horizontal)
        {
            uvTopLeft.X = 1f - uvTopLeft.X;
            uvTopRight.X = 1f - uvTopRight.X;
            uvBottomRight.X = 1f - uvBottomRight.X;
            uvBottomLeft.X = 1f - uvBottomLeft.X;
        }
        if ((flip & FlipMode.Vertical) == FlipMode.Vertical)
        {
            uvTopLeft.Y = 1f - uvTopLeft.Y;
            uvTopRight.Y = 1f - uvTopRight.Y;
            uvBottomRight.Y = 1f - uvBottomRight.Y;
            uvBottomLeft.Y = 1f - uvBottomLeft.Y;
        }
        // Each unit coordinate is used as the interpolation factor between uv.Min and uv.Max, so
        // (0,0) maps to uv.Min and (1,1) maps to uv.Max.
        uvTopLeft = Utility.Lerp(uv.Min, uv.Max, uvTopLeft);
        uvTopRight = Utility.Lerp(uv.Min, uv.Max, uvTopRight);
        uvBottomRight = Utility.Lerp(uv.Min, uv.Max, uvBottomRight);
        uvBottomLeft = Utility.Lerp(uv.Min, uv.Max, uvBottomLeft);
        AddQuad(texture, new MeshVertex(new Vector3(left, top, 0f), norm, uvTopLeft, texCoord, packedColor), new MeshVertex(new Vector3(right, top, 0f), norm, uvTopRight, texCoord, packedColor), new MeshVertex(new Vector3(right, bottom, 0f), norm, uvBottomRight, texCoord, packedColor), new MeshVertex(new Vector3(left, bottom, 0f), norm, uvBottomLeft, texCoord, packedColor));
    }

    /// <summary>
    /// For the two quarter-turn values the texture's width and height are swapped, so the on-screen
    /// footprint follows the rotated image.
    /// </summary>
    public static void DrawRotatedTexture(Texture texture, Color color, Vector2 position, QuarterTurn rotation, FlipMode flip)
    {
        Vector2 size = ((rotation == QuarterTurn.Rotate90 || rotation == QuarterTurn.Rotate270) ? new Vector2(texture.GetHeight(), texture.GetWidth()) : new Vector2(texture.GetWidth(), texture.GetHeight()));
        DrawTextureRotated(texture, color, position, size, Bounds2.WithSize(0f, 0f, 1f, 1f), rotation, flip);
    }

    public static void DrawTextureClipped(Texture texture, Color color, Vector2 position, Bounds2 clip)
    {
        DrawTextureClippedSized(texture, color, position, texture.Size, clip);
    }

    /// <summary>
    /// Draws only the part of the rectangle that lies inside clip and trims the UVs to match, so
    /// the visible part is not squeezed.
    /// </summary>
    public static void DrawTextureClippedSized(Texture texture, Color color, Vector2 position, Vector2 size, Bounds2 clip)
    {
        Bounds2 bounds = Bounds2.WithSize(position, size);
        // Nothing is added when the rectangles do not overlap.
        if (!bounds.Overlaps(clip))
        {
            return;
        }
        // The visible rectangle is the intersection of the drawn rectangle and clip, taken axis by
        // axis.
        Bounds2 visible = Bounds2.WithCorners(new Vector2(Math.Max(bounds.Min.X, clip.Min.X), Math.Max(bounds.Min.Y, clip.Min.Y)), new Vector2(Math.Min(bounds.Max.X, clip.Max.X), Math.Min(bounds.Max.Y, clip.Max.Y)));
        // UVs are the visible corners expressed as fractions of the full rectangle. Example: a
        // 100×50 rectangle at the origin clipped to (20,10)-(200,200) becomes visible
        // (20,10)-(100,50) with UV (0.2,0.2)-(1,1).
        Bounds2 uv = Bounds2.WithCorners(new Vector2((visible.Min.X - bounds.Min.X) / bounds.Width, (visible.Min.Y - bounds.Min.Y) / bounds.Height), new Vector2((visible.Max.X - bounds.Min.X) / bounds.Width, (visible.Max.Y - bounds.Min.Y) / bounds.Height));
        DrawTextureRotated(texture, color, visible.Min, visible.Size, uv, QuarterTurn.Rotate0, FlipMode.None);
    }

    /// <summary>
    /// Tiles the texture over size by using UVs greater than 1 with the repeat sampler. The sampler
    /// change is made inside a saved-state scope.
    /// </summary>
    public static void DrawTextureStretched(Texture texture, Color color, Vector2 position, Vector2 size)
    {
        using (SaveState())
        {
            SetSampler(0, Sampler.Repeat);
            // Example: a 64-pixel-wide texture drawn 200 wide gets u up to 3.125, which is about
            // three tiles and a bit.
            Vector2 max = new Vector2(size.X / texture.Size.X, size.Y / texture.Size.Y);
            DrawTextureSubRect(texture, color, position, size, Bounds2.WithCorners(Vector2.Zero, max));
        }
    }

    public static void DrawTextureRegion(Texture texture, Color color, Vector2 position, Vector2 size, Vector2 sourceOffset)
    {
        PackedColor packedColor = color.WithPremultipliedAlpha().Packed();
        DrawTextureRegionPacked(texture, packedColor, position, size, sourceOffset);
    }

    /// <summary>
    /// Copies texels one to one: the UV window starts at sourceOffset pixels and is the same size
    /// as the destination, both divided by the texture size.
    /// </summary>
    public static void DrawTextureRegionPacked(Texture texture, PackedColor packedColor, Vector2 position, Vector2 size, Vector2 sourceOffset)
    {
        float left = position.X;
        float right = position.X + size.X;
        float bottom = position.Y;
        float top = position.Y + size.Y;
        Vector3 norm = new Vector3(0f, 0f, -1f);
        Vector2 textureSize = texture.Size;
        // Example: with a 256×256 texture, offset (32,64) and size (16,16), the UVs run from
        // (0.125,0.25) to (0.1875,0.3125).
        Bounds2 bounds = Bounds2.WithSize(sourceOffset.X / textureSize.X, sourceOffset.Y / textureSize.Y, size.X / textureSize.X, size.Y / textureSize.Y);
        Vector2 texCoord = GetState().Current.TexCoord1;
        AddQuad(texture, new MeshVertex(new Vector3(left, top, 0f), norm, new Vector2(bounds.Min.X, bounds.Max.Y), texCoord, packedColor), new MeshVertex(new Vector3(right, top, 0f), norm, new Vector2(bounds.Max.X, bounds.Max.Y), texCoord, packedColor), new MeshVertex(new Vector3(right, bottom, 0f), norm, new Vector2(bounds.Max.X, bounds.Min.Y), texCoord, packedColor), new MeshVertex(new Vector3(left, bottom, 0f), norm, new Vector2(bounds.Min.X, bounds.Min.Y), texCoord, packedColor));
    }

    public static void DrawTextureInBounds(Texture texture, Color color, Bounds2 bounds)
    {
        DrawNineSlice(texture, color, bounds.Min, bounds.Size);
    }

    /// <summary>
    /// Splits the texture at NineSlice Start and End (in pixels). The four corners keep their pixel
    /// size, the edges stretch along one axis, and the center stretches along both.
    /// </summary>
    public static void DrawNineSlice(Texture texture, Color color, Vector2 position, Vector2 size)
    {
        float sliceLeft = texture.NineSlice.Start.X;
        float sliceRight = texture.NineSlice.End.X;
        float sliceBottom = texture.NineSlice.Start.Y;
        float sliceTop = texture.NineSlice.End.Y;
        float width = texture.GetWidth();
        float height = texture.GetHeight();
        // The first four calls draw the corners: bottom-left, bottom-right, top-left, top-right.
        // Each is anchored to its own corner of the destination.
        DrawNineSlicePart(texture, color, 0f, 0f, sliceLeft, sliceBottom, position.X, position.Y, sliceLeft, sliceBottom);
        DrawNineSlicePart(texture, color, sliceRight, 0f, width - sliceRight, sliceBottom, position.X + size.X - (width - sliceRight), position.Y, width - sliceRight, sliceBottom);
        DrawNineSlicePart(texture, color, 0f, sliceTop, sliceLeft, height - sliceTop, position.X, position.Y + size.Y - (height - sliceTop), sliceLeft, height - sliceTop);
        DrawNineSlicePart(texture, color, sliceRight, sliceTop, width - sliceRight, height - sliceTop, position.X + size.X - (width - sliceRight), position.Y + size.Y - (height - sliceTop), width - sliceRight, height - sliceTop);
        // The next four draw the bottom, left, right and top edges. Their stretched length is the
        // destination size minus both fixed corner sizes.
        DrawNineSlicePart(texture, color, sliceLeft, 0f, sliceRight - sliceLeft, sliceBottom, position.X + sliceLeft, position.Y, size.X - sliceLeft - (width - sliceRight), sliceBottom);
        DrawNineSlicePart(texture, color, 0f, sliceBottom, sliceLeft, sliceTop - sliceBottom, position.X, position.Y + sliceBottom, sliceLeft, size.Y - sliceBottom - (height - sliceTop));
        DrawNineSlicePart(texture, color, sliceRight, sliceBottom, width - sliceRight, sliceTop - sliceBottom, position.X + size.X - (width - sliceRight), position.Y + sliceBottom, width - sliceRight, size.Y - sliceBottom - (height - sliceTop));
        DrawNineSlicePart(texture, color, sliceLeft, sliceTop, sliceRight - sliceLeft, height - sliceTop, position.X + sliceLeft, position.Y + size.Y - (height - sliceTop), size.X - sliceLeft - (width - sliceRight), height - sliceTop);
        // Example: a 32×32 texture sliced at 8 and 24, drawn at 100×40, gets a center whose source
        // is (8,8,16,16) and whose destination is offset (8,8) with size 84×24.
        DrawNineSlicePart(texture, color, sliceLeft, sliceBottom, sliceRight - sliceLeft, sliceTop - sliceBottom, position.X + sliceLeft, position.Y + sliceBottom, size.X - sliceLeft - (width - sliceRight), size.Y - sliceBottom - (height - sliceTop));
    }

    /// <summary>
    /// Draws one piece of a nine-slice, converting a pixel source rectangle into UVs by dividing by
    /// the texture size.
    /// </summary>
    private static void DrawNineSlicePart(Texture texture, Color color, float sourceX, float sourceY, float sourceWidth, float sourceHeight, float destX, float destY, float destWidth, float destHeight)
    {
        // Pieces with no source width or height are skipped. For example, a slice start of 0
        // leaves no left column, so those pieces add no quads.
        if (sourceWidth <= 0f || sourceHeight <= 0f)
        {
            return;
        }
        float left = destX;
        float right = destX + destWidth;
        float bottom = destY;
        float top = destY + destHeight;
        float u0 = sourceX / texture.GetWidth();
        float u1 = (sourceX + sourceWidth) / texture.GetWidth();
        float v0 = sourceY / texture.GetHeight();
        float v1 = (sourceY + sourceHeight) / texture.GetHeight();
        Vector3 norm = new Vector3(0f, 0f, -1f);
        Vector2 texCoord = GetState().Current.TexCoord1;
        PackedColor packedColor = color.WithPremultipliedAlpha().Packed();
        AddQuad(texture, new MeshVertex(new Vector3(left, top, 0f), norm, new Vector2(u0, v1), texCoord, packedColor), new MeshVertex(new Vector3(right, top, 0f), norm, new Vector2(u1, v1), texCoord, packedColor), new MeshVertex(new Vector3(right, bottom, 0f), norm, new Vector2(u1, v0), texCoord, packedColor), new MeshVertex(new Vector3(left, bottom, 0f), norm, new Vector2(u0, v0), texCoord, packedColor));
    }

    /// <summary>
    /// Fills a solid rectangle. The second texture coordinate is set to (-1, 0) instead of the
    /// current TexCoord1.
    /// </summary>
    public static void FillRect(Color color, float x, float y, float width, float height)
    {
        float left = x;
        float right = x + width;
        float bottom = y;
        float top = y + height;
        Vector3 norm = new Vector3(0f, 0f, -1f);
        Vector2 texCoord = new Vector2(-1f, 0f);
        PackedColor packedColor = color.WithPremultipliedAlpha().Packed();
        // Reuses whatever texture is already in slot 0, so a fill does not trigger the
        // texture-change flush in AddQuad. WhitePixel is used only when that slot holds a
        // placeholder.
        Texture texture = GetState().Current.Textures[0];
        if (texture.IsPlaceholder)
        {
            texture = Assets.Textures().WhitePixel;
        }
        AddQuad(texture, new MeshVertex(new Vector3(left, top, 0f), norm, new Vector2(0f, 1f), texCoord, packedColor), new MeshVertex(new Vector3(right, top, 0f), norm, new Vector2(1f, 1f), texCoord, packedColor), new MeshVertex(new Vector3(right, bottom, 0f), norm, new Vector2(1f, 0f), texCoord, packedColor), new MeshVertex(new Vector3(left, bottom, 0f), norm, new Vector2(0f, 0f), texCoord, packedColor));
    }

    public static void FillRectAt(Color color, Vector2 position, Vector2 size)
    {
        FillRect(color, position.X, position.Y, size.X, size.Y);
    }

    public static void FillBounds(Color color, Bounds2 bounds)
    {
        FillRect(color, bounds.Min.X, bounds.Min.Y, bounds.Width, bounds.Height);
    }

    /// <summary>
    /// The bottom and top strips span the full width, and the side strips fill only the gap between
    /// them, so no area is covered twice. Example: height 10 and thickness 2 give sides 6 high
    /// starting at y + 2.
    /// </summary>
    public static void DrawFrame(Color color, float x, float y, float width, float height, float thickness)
    {
        float border = thickness;
        FillRect(color, x, y, width, border);
        FillRect(color, x, y + height - border, width, border);
        FillRect(color, x, y + border, border, height - 2f * border);
        FillRect(color, x + width - border, y + border, border, height - 2f * border);
    }

    public static void DrawFrameAt(Color color, Vector2 position, Vector2 size, float thickness)
    {
        DrawFrame(color, position.X, position.Y, size.X, size.Y, thickness);
    }

    public static void DrawFrameBounds(Color color, Bounds2 bounds, float thickness)
    {
        DrawFrame(color, bounds.Left, bounds.Bottom, bounds.Width, bounds.Height, thickness);
    }

    public static void FillSquareAt(Color color, Vector2 center, float halfSize)
    {
        FillSquare(color, center.X, center.Y, halfSize);
    }

    /// <summary>
    /// halfSize is measured from the center, so the filled square is 2 × halfSize on each side.
    /// </summary>
    public static void FillSquare(Color color, float x, float y, float halfSize)
    {
        FillRect(color, x - halfSize, y - halfSize, 2f * halfSize, 2f * halfSize);
    }

    public static void DrawLine(Vector2 start, Vector2 end, float width, Color color)
    {
        DrawLineTextured(start, end, width, color, Assets.Textures().WhitePixel);
    }

    /// <summary>
    /// Builds the line as a quad around the segment. The start edge takes startColor and the end
    /// edge takes endColor, so the colors blend along the length.
    /// </summary>
    public static void DrawGradientLine(Vector2 start, Color startColor, Vector2 end, Color endColor, float width)
    {
        Vector3 z = new Vector3(0f, 0f, 1f);
        float length = (end - start).Length();
        // Crossing (dx, dy, 0) with +Z gives (dy, -dx), a perpendicular of the segment's length.
        // Scaling by half the width over that length gives the half-thickness offset. Example:
        // from (0,0) to (10,0) with width 4, the offset is (0,-2).
        Vector2 offset = 0.5f * (width / length) * Vector3.Cross((end - start).ToVector3(0f), z).XY;
        Vector2 texCoord = new Vector2(0f, 0f);
        // The end UV is the length divided by the white pixel's width, so with the repeat sampler
        // the texture tiles along the line.
        Vector2 texCoord2 = new Vector2(length / Assets.Textures().WhitePixel.GetWidth(), length / Assets.Textures().WhitePixel.GetWidth());
        Vector2 texCoord3 = GetState().Current.TexCoord1;
        PackedColor packedStart = startColor.WithPremultipliedAlpha().Packed();
        PackedColor packedEnd = endColor.WithPremultipliedAlpha().Packed();
        // The repeat sampler is set inside a saved-state scope, and the quad's normals are zero,
        // unlike the rectangle helpers.
        using (SaveState())
        {
            SetSampler(0, Sampler.Repeat);
            AddQuad(Assets.Textures().WhitePixel, new MeshVertex((start + offset).ToVector3(0f), Vector3.Zero, texCoord, texCoord3, packedStart), new MeshVertex((start - offset).ToVector3(0f), Vector3.Zero, texCoord, texCoord3, packedStart), new MeshVertex((end - offset).ToVector3(0f), Vector3.Zero, texCoord2, texCoord3, packedEnd), new MeshVertex((end + offset).ToVector3(0f), Vector3.Zero, texCoord2, texCoord3, packedEnd));
        }
    }

    public static void DrawLineTextured(Vector2 start, Vector2 end, float width, Color color, Texture texture)
    {
        Vector3 z = new Vector3(0f, 0f, 1f);
        float length = (end - start).Length();
        Vector2 offset = 0.5f * (width / length) * Vector3.Cross((end - start).ToVector3(0f), z).XY;
        Vector2 texCoord = new Vector2(0f, 0f);
        Vector2 texCoord2 = new Vector2(length / texture.GetWidth(), length / texture.GetWidth());
        Vector2 texCoord3 = GetState().Current.TexCoord1;
        PackedColor packedColor = color.WithPremultipliedAlpha().Packed();
        using (SaveState())
        {
            SetSampler(0, Sampler.Repeat);
            AddQuad(texture, new MeshVertex((start + offset).ToVector3(0f), Vector3.Zero, texCoord, texCoord3, packedColor), new MeshVertex((start - offset).ToVector3(0f), Vector3.Zero, texCoord, texCoord3, packedColor), new MeshVertex((end - offset).ToVector3(0f), Vector3.Zero, texCoord2, texCoord3, packedColor), new MeshVertex((end + offset).ToVector3(0f), Vector3.Zero, texCoord2, texCoord3, packedColor));
        }
    }

    /// <summary>
    /// The line's thickness is taken from the texture height rather than from a width argument. The
    /// texture repeats along the line once every texture width.
    /// </summary>
    public static void DrawTexturedLine(Vector2 start, Vector2 end, Texture texture, Color color)
    {
        Vector3 z = new Vector3(0f, 0f, 1f);
        Vector2 direction = end - start;
        float length = direction.Length();
        // Same perpendicular construction as DrawLineTextured, with the texture height as the full
        // thickness.
        Vector2 offset = 0.5f * (texture.GetHeight() / length) * Vector3.Cross((end - start).ToVector3(0f), z).XY;
        Vector2 texCoord = GetState().Current.TexCoord1;
        PackedColor packedColor = color.WithPremultipliedAlpha().Packed();
        // Example: a 32-pixel-wide texture along a 100-unit line gives u = 3.125 at the end.
        float repeat = length / texture.GetWidth();
        AddQuad(texture, new MeshVertex((start + offset).ToVector3(0f), Vector3.Zero, new Vector2(0f, 0f), texCoord, packedColor), new MeshVertex((start - offset).ToVector3(0f), Vector3.Zero, new Vector2(0f, 1f), texCoord, packedColor), new MeshVertex((end - offset).ToVector3(0f), Vector3.Zero, new Vector2(repeat, 1f), texCoord, packedColor), new MeshVertex((end + offset).ToVector3(0f), Vector3.Zero, new Vector2(repeat, 0f), texCoord, packedColor));
    }

    /// <summary>
    /// These characters count as line-break points in DrawText and are never drawn as glyphs there.
    /// '●' is in the set as well.
    /// </summary>
    private static bool IsWhitespace(char c)
    {
        return c == ' ' || c == '\t' || c == '\n' || c == '\r' || c == '●';
    }

    /// <summary>
    /// Draws one glyph from an atlas without markup or kerning. Glyphs with zero width are skipped.
    /// </summary>
    public static void DrawGlyph(char c, Vector2 position, FontAtlas atlas, Color color)
    {
        Vector2 atlasSize = atlas.AtlasSize;
        FontGlyphInfo glyphInfo = atlas.GetGlyph(c);
        if (glyphInfo.Width == 0f)
        {
            return;
        }
        // The atlas LineGap is used as padding: the quad and its UV window both grow by that
        // amount on every side, so the two stay aligned.
        float padding = atlas.LineGap;
        float x = position.X + glyphInfo.OffsetX - padding;
        float y = position.Y + glyphInfo.OffsetY - padding;
        float width = glyphInfo.Width + 2f * padding;
        float height = glyphInfo.Height + 2f * padding;
        float u0 = (glyphInfo.X - padding) / atlasSize.X;
        float v0 = (glyphInfo.Y - padding) / atlasSize.Y;
        float u1 = u0 + (glyphInfo.Width + 2f * padding) / atlasSize.X;
        float v1 = v0 + (glyphInfo.Height + 2f * padding) / atlasSize.Y;
        Vector3 norm = new Vector3(0f, 0f, -1f);
        Vector2 texCoord = new Vector2(1f, 0f);
        PackedColor packedColor = color.WithPremultipliedAlpha().Packed();
        AddQuad(atlas.Pages[glyphInfo.TextureIndex], new MeshVertex(new Vector3(x, y + height, 0f), norm, new Vector2(u0, v1), texCoord, packedColor), new MeshVertex(new Vector3(x + width, y + height, 0f), norm, new Vector2(u1, v1), texCoord, packedColor), new MeshVertex(new Vector3(x + width, y, 0f), norm, new Vector2(u1, v0), texCoord, packedColor), new MeshVertex(new Vector3(x, y, 0f), norm, new Vector2(u0, v0), texCoord, packedColor));
    }

    /// <summary>
    /// float.MaxValue for WrapWidth and TruncateWidth means no wrapping and no truncation. DrawText
    /// tests exactly this value.
    /// </summary>
    private static TextDrawingOptions DefaultTextOptions()
    {
        return new TextDrawingOptions
        {
            Alignment = TextMode.Left,
            LineSpacing = 1.0f,
            DoubleNewlineSpacing = 0.6f,
            WrapWidth = float.MaxValue,
            TruncateWidth = float.MaxValue,
            ShadowOffset = 0,
            ShadowColor = default(Color),
            RenderCharCount = int.MaxValue,
            Transform = default(Matrix4?),
            AdditionalCharacterSpacing = 0.0f,
            AlternateColor = default(Color),
            EnableMeasuring = false,
            EnableDrawing = true
        };
    }

    public static TextDrawingOptions CreateTextOptions(string text)
    {
        TextDrawingOptions result = DefaultTextOptions();
        result.Text = text;
        return result;
    }

    public static TextDrawingOptions CreateTextOptionsAt(string text, Vector2 position, FontMetrics font, Color color)
    {
        TextDrawingOptions result = DefaultTextOptions();
        result.Text = text;
        result.Position = position;
        result.Font = font;
        result.Color = color;
        return result;
    }

    /// <summary>
    /// Handles one line per outer loop. A measuring pass finds where the line ends and how wide it
    /// is; a drawing pass then places glyphs from charIndex up to lineEnd. Returns the union of
    /// measured glyph boxes, which stays a zero-size box at the rounded position unless
    /// EnableMeasuring is set.
    /// </summary>
    public static Bounds2 DrawText(TextDrawingOptions options)
    {
        TextLayoutState layout = new TextLayoutState();
        string text = options.Text;
        Vector2 position = options.Position;
        layout.font = options.Font;
        Color color = options.Color;
        TextMode alignment = options.Alignment;
        float lineSpacing = options.LineSpacing;
        float doubleNewlineSpacing = options.DoubleNewlineSpacing;
        float wrapWidth = options.WrapWidth;
        float truncateWidth = options.TruncateWidth;
        int shadowOffset = options.ShadowOffset;
        Color shadowColor = options.ShadowColor;
        int renderCharCount = options.RenderCharCount;
        Matrix4? transform = options.Transform;
        float additionalCharacterSpacing = options.AdditionalCharacterSpacing;
        Color alternateColor = options.AlternateColor;
        bool enableMeasuring = options.EnableMeasuring;
        bool enableDrawing = options.EnableDrawing;
        // The start is rounded, and lineStart is rounded again after each line, so lines start on
        // whole coordinates.
        position = position.Rounded();
        Vector2 lineStart = position;
        layout.underlineOn = false;
        layout.currentStyle = FontVariant.Regular;
        FontAtlas regularAtlas = layout.font.FontsByVariant[FontVariant.Regular];
        layout.currentPage = regularAtlas;
        // Characters missing from the current page are looked up in the fallback font's matching
        // variant, if the font has a fallback.
        layout.fallbackPage = layout.font.Fallback == null ? null : layout.font.Fallback.FontsByVariant[FontVariant.Regular];
        layout.currentTexelSize = layout.currentPage.AtlasSize;
        layout.escapeNext = false;
        layout.useAlternateColor = false;
        float lineHeight = regularAtlas.Size;
        float ascent = regularAtlas.Ascent;
        // The delegates are bound to this call's layout object, so style changes from markup
        // update currentPage in place for both passes.
        layout.applyStyle = layout.SetStyle;
        Func<char, bool> handleMarkup = layout.HandleMarkup;
        Func<Maybe<char>, char, float> getKerning = layout.GetKerning;
        // The ellipsisWidth measurement runs only when truncation is on. It uses the same font,
        // and the nested Measure call runs with the default options.
        bool truncating = truncateWidth != float.MaxValue;
        float ellipsisWidth = truncating ? CreateTextOptionsAt(StringTable.Get(-320504269), Vector2.Zero, layout.font, Color.Black).Measure().Size.X : 0f;
        PackedColor packedColor = color.WithPremultipliedAlpha().Packed();
        PackedColor packedShadowColor = shadowColor.WithPremultipliedAlpha().Packed();
        PackedColor packedAlternateColor = alternateColor.WithPremultipliedAlpha().Packed();
        Bounds2 bounds = Bounds2.WithSize(position, Vector2.Zero);
        int glyphsRendered = 0;
        bool firstLine = true;

        int charIndex = 0;
        // Lines are consumed one after another until charIndex passes the end of the text. Each
        // line moves lineStart down.
        while (charIndex < text.Length)
        {
            float width = 0f;
            float lineWidth = 0f;
            int lineEnd = charIndex;
            bool skipBreakChar = true;
            // Markup toggles during the measuring pass change the layout state. The style,
            // underline and alternate color at the line start are saved so the drawing pass can
            // replay them from the same point.
            FontVariant lineStyle = layout.currentStyle;
            bool lineUnderline = layout.underlineOn;
            bool lineAlternateColor = layout.useAlternateColor;
            Maybe<char> previous = MaybeHelper.None;
            Maybe<string> truncated = MaybeHelper.None;
            // The loop goes one step past the last character so that the end of the text closes
            // the line like a newline does.
            for (int i = charIndex; i <= text.Length; i++)
            {
                if (i == text.Length)
                {
                    lineEnd = i;
                    lineWidth = width;
                    break;
                }
                char c = text[i];
                if (c == '\n')
                {
                    lineEnd = i;
                    lineWidth = width;
                    break;
                }
                // Each whitespace character records a possible break point. lineWidth is the width
                // up to that character, not including it.
                if (IsWhitespace(c))
                {
                    lineEnd = i;
                    lineWidth = width;
                }
                // Markup characters are consumed here and take no width. They still toggle state,
                // which is why the state was saved before this pass.
                if (!handleMarkup(c))
                {
                    FontGlyphInfo glyph;
                    // glyph keeps its default value if neither page has the character, so an
                    // unknown character adds only spacing and kerning.
                    if (!layout.currentPage.TryGetGlyph(c, out glyph) && layout.fallbackPage != null)
                    {
                        layout.fallbackPage.TryGetGlyph(c, out glyph);
                    }
                    float kerning = getKerning(previous, c);
                    previous = c;
                    width += glyph.AdvanceX + additionalCharacterSpacing + kerning;
                    // When the width is exceeded and no whitespace was seen, the line breaks
                    // before the overflowing character, or after it when it is the line's first.
                    // skipBreakChar is false so the next character starts the next line instead
                    // of being consumed.
                    if (width >= wrapWidth)
                    {
                        if (lineEnd == charIndex)
                        {
                            lineEnd = Math.Max(i, charIndex + 1);
                            lineWidth = width;
                            skipBreakChar = false;
                        }
                        break;
                    }
                    if (truncating)
                    {
                        // Truncation applies only to the first line. The prefix is recorded the
                        // first time the width plus ellipsisWidth reaches the limit; the prefix
                        // excludes character i and has the table string appended.
                        if (charIndex == 0 &&
                            width + ellipsisWidth >= truncateWidth &&
                            !truncated.HasValue())
                        {
                            truncated = text.Substring(0, i) + StringTable.Get(-320504269);
                        }
                        // Once the width itself reaches the limit, the whole call restarts with
                        // the shortened text and truncation turned off, so the recursion ends
                        // after one level.
                        if (charIndex == 0 &&
                            width >= truncateWidth)
                        {
                            return DrawText(options.WithText(truncated.Value()).WithTruncateWidth(float.MaxValue));
                        }
                    }
                }
            }
            // Alignment moves the pen left from lineStart by the measured width: half of it for
            // Center (rounded to a whole number) or all of it for Right.
            Vector2 pen = lineStart;
            switch (alignment)
            {
                case TextMode.Center:
                    pen.X -= (float)Math.Round(lineWidth / 2f);
                    break;
                case TextMode.Right:
                    pen.X -= lineWidth;
                    break;
                case TextMode.Left:
                    break;
            }
            // HangingIndent shifts every line after the first.
            if (!firstLine)
            {
                pen.X += options.HangingIndent;
            }
            // The markup state recorded before measuring is restored, so the drawing pass sees the
            // same style changes at the same characters.
            layout.applyStyle(lineStyle);
            layout.underlineOn = lineUnderline;
            layout.useAlternateColor = lineAlternateColor;
            previous = MaybeHelper.None;
            // The break character at lineEnd is not drawn. When the break was forced by width, it
            // is the first character of the next line.
            for (int j = charIndex; j < lineEnd; j++)
            {
                char c = text[j];
                if (!handleMarkup(c))
                {
                    FontGlyphInfo glyph;
                    Vector2 texelSize = layout.currentTexelSize;
                    FontAtlas page = layout.currentPage;
                    if (!layout.currentPage.TryGetGlyph(c, out glyph) && layout.fallbackPage != null)
                    {
                        layout.fallbackPage.TryGetGlyph(c, out glyph);
                        texelSize = layout.fallbackPage.AtlasSize;
                        page = layout.fallbackPage;
                    }
                    float kerning = getKerning(previous, c);
                    previous = c;
                    float padding = page.LineGap;
                    float offsetX = glyph.OffsetX;
                    float offsetY = glyph.OffsetY;
                    float quadWidth = glyph.Width + 2f * padding;
                    float quadHeight = glyph.Height + 2f * padding;
                    float quadX = pen.X + offsetX - padding + kerning;
                    float quadY = pen.Y + offsetY - padding;
                    float u0 = (glyph.X - padding) / texelSize.X;
                    float v0 = (glyph.Y - padding) / texelSize.Y;
                    float u1 = u0 + (glyph.Width + 2f * padding) / texelSize.X;
                    float v1 = v0 + (glyph.Height + 2f * padding) / texelSize.Y;
                    float advance = glyph.AdvanceX + additionalCharacterSpacing + kerning;
                    // Measured boxes start at the glyph offset and at pen.Y + ascent, with height
                    // lineHeight - ascent. A space uses its advance as its width because its quad
                    // may be empty.
                    if (enableMeasuring)
                    {
                        float measuredWidth = quadWidth;
                        if (c == ' ')
                        {
                            measuredWidth = advance;
                        }
                        Bounds2 glyphBounds = Bounds2.WithSize(pen.X + offsetX, pen.Y + ascent, measuredWidth, lineHeight - ascent);
                        bounds = bounds.UnionedWith(glyphBounds);
                    }
                    // glyphsRendered counts every non-markup character, whitespace included, so
                    // RenderCharCount limits output by character position, not by how many quads
                    // are drawn.
                    if (enableDrawing && !IsWhitespace(c) && glyphsRendered < renderCharCount)
                    {
                        Vector3 topLeft = new Vector3(quadX + 0f, quadY + quadHeight, 0f);
                        Vector3 topRight = new Vector3(quadX + quadWidth, quadY + quadHeight, 0f);
                        Vector3 bottomRight = new Vector3(quadX + quadWidth, quadY + 0f, 0f);
                        Vector3 bottomLeft = new Vector3(quadX + 0f, quadY + 0f, 0f);
                        Vector2 uvTopLeft = new Vector2(u0, v1);
                        Vector2 uvTopRight = new Vector2(u1, v1);
                        Vector2 uvBottomRight = new Vector2(u1, v0);
                        Vector2 uvBottomLeft = new Vector2(u0, v0);
                        // The rounding flag is cleared only for the glyph quads and set back to
                        // true right after.
                        DisableEvenRounding();
                        // The shadow is shifted by shadowOffset on Y and added before the main
                        // glyph, so it sits underneath.
                        if (shadowOffset != 0)
                        {
                            Vector3 shadow = new Vector3(0f, shadowOffset, 0f);
                            AddGlyphQuad(page.Pages[glyph.TextureIndex], packedShadowColor, position, transform, topLeft + shadow, topRight + shadow, bottomRight + shadow, bottomLeft + shadow, uvTopLeft, uvTopRight, uvBottomRight, uvBottomLeft);
                        }
                        AddGlyphQuad(page.Pages[glyph.TextureIndex], layout.useAlternateColor ? packedAlternateColor : packedColor, position, transform, topLeft, topRight, bottomRight, bottomLeft, uvTopLeft, uvTopRight, uvBottomRight, uvBottomLeft);
                        EnableEvenRounding();
                    }
                    // Characters beyond RenderCharCount still advance the pen and can still be
                    // underlined, so a partly revealed line keeps its layout.
                    glyphsRendered++;
                    // The underline is a FillRect in the base color, 2 units high, starting 5
                    // units below the pen and as wide as the character's advance.
                    if (enableDrawing && layout.underlineOn)
                    {
                        FillRect(color, pen.X, pen.Y - 5f, advance, 2f);
                    }
                    pen.X += advance;
                }
            }
            // Each line moves down by Descent scaled by lineSpacing. A line with no measured
            // width, such as the empty line in "\n\n", uses the DoubleNewlineSpacing factor
            // instead of 1.
            lineStart.Y -= lineSpacing * regularAtlas.Descent * ((lineWidth != 0f) ? 1f : doubleNewlineSpacing);
            lineStart = lineStart.Rounded();
            // A line that broke at whitespace or a newline skips that character. A forced wrap
            // does not skip, so the character it broke on starts the next line.
            charIndex = lineEnd + (skipBreakChar ? 1 : 0);
            firstLine = false;
        }
        return bounds;
    }

    /// <summary>
    /// Adds one glyph quad. The optional transform is applied around origin, which is the text's
    /// rounded start, so the whole string rotates or scales about that point.
    /// </summary>
    private static void AddGlyphQuad(Texture texture, PackedColor packedColor, Vector2 origin, Matrix4? transform, Vector3 topLeft, Vector3 topRight, Vector3 bottomRight, Vector3 bottomLeft, Vector2 uvTopLeft, Vector2 uvTopRight, Vector2 uvBottomRight, Vector2 uvBottomLeft)
    {
        Vector3 norm = new Vector3(0f, 0f, -1f);
        Vector2 aboveBlack, texCoord;
        // With the text shader all four vertices get (1,0) as the second coordinate. Otherwise the
        // top vertices get x = 1 and the bottom vertices x = 0, both with the current TexCoord1.Y.
        if (GetState().Current.Shader == GetState().TextShader)
        {
            aboveBlack = new Vector2(1f, 0f);
            texCoord = new Vector2(1f, 0f);
        }
        else
        {
            aboveBlack = new Vector2(0f, GetState().Current.TexCoord1.Y);
            texCoord = new Vector2(1f, GetState().Current.TexCoord1.Y);
        }
        // The pivot is subtracted before the matrix is applied and added back after, so the
        // transform acts relative to the text position rather than the world origin.
        if (transform.HasValue)
        {
            Matrix4 matrix = transform.Value;
            Vector3 pivot = origin.ToVector3(0f);
            topLeft = matrix.Transform(topLeft - pivot) + pivot;
            topRight = matrix.Transform(topRight - pivot) + pivot;
            bottomRight = matrix.Transform(bottomRight - pivot) + pivot;
            bottomLeft = matrix.Transform(bottomLeft - pivot) + pivot;
        }
        AddQuad(texture, new MeshVertex(topLeft, norm, uvTopLeft, texCoord, packedColor), new MeshVertex(topRight, norm, uvTopRight, texCoord, packedColor), new MeshVertex(bottomRight, norm, uvBottomRight, aboveBlack, packedColor), new MeshVertex(bottomLeft, norm, uvBottomLeft, aboveBlack, packedColor));
    }

    /// <summary>
    /// Lays out printable ASCII from space to '~' in a grid of 16 per row. Each cell shows the
    /// glyph box, the baseline, a frame and the character.
    /// </summary>
    public static void DrawFontSample(Vector2 position, FontMetrics font)
    {
        FontAtlas atlas = font.FontsByVariant[FontVariant.Regular];
        float rowStart = position.X;
        for (char c = ' '; c < '\u007f'; c++)
        {
            FontGlyphInfo glyphInfo = atlas.GetGlyph(c);
            Bounds2 glyphBounds = Bounds2.WithSize(glyphInfo.OffsetX, glyphInfo.OffsetY, glyphInfo.Width, glyphInfo.Height);
            FillBounds(Color.Blue.WithAlpha(0.3f), glyphBounds.Translated(position + font.Origin));
            FillRect(Color.Blue, position.X, position.Y + font.Origin.Y, font.Extent.X, 1f);
            DrawFrameAt(Color.Red.WithAlpha(0.5f), position, font.Extent, 1f);
            DrawCharAt(c, position, font, Color.Black);
            // The low four bits of the code pick the column. Example: '/' (47) has low bits 15, so
            // the next character, '0', starts a new row one Extent.Y lower.
            if (((int)c & 0xF) < 15)
            {
                position.X += font.Extent.X;
            }
            else
            {
                position.X = rowStart;
                position.Y -= font.Extent.Y;
            }
        }
    }

    public static void DrawCharAt(char c, Vector2 position, FontMetrics font, Color color)
    {
        FontAtlas atlas = font.FontsByVariant[FontVariant.Regular];
        DrawGlyph(c, position + font.Origin, atlas, color);
    }

    /// <summary>
    /// Treats the font as fixed-width: every character takes Extent.X, so the result depends only
    /// on the text length.
    /// </summary>
    public static Bounds2 MeasureString(string text, Vector2 position, FontMetrics font)
    {
        return Bounds2.WithSize(position.X, position.Y, font.Extent.X * text.Length, font.Extent.Y);
    }

    /// <summary>
    /// Steps the position by Extent.X per character, matching MeasureString, and ignores kerning
    /// and markup.
    /// </summary>
    public static void DrawString(string text, Vector2 position, FontMetrics font, Color color)
    {
        for (int i = 0; i < text.Length; i++)
        {
            DrawCharAt(text[i], position, font, color);
            position.X += font.Extent.X;
        }
    }

    /// <summary>
    /// Reduces the turn count modulo 4 and maps 0..3 to the four quarter turns. Any other result
    /// throws.
    /// </summary>
    public static QuarterTurn ToQuarterTurn(this Rotation2 rotation)
    {
        switch (Utility.Mod(rotation.GetNumberOfTurns(), 4))
        {
            case 0:
                return QuarterTurn.Rotate0;
            case 1:
                return QuarterTurn.Rotate90;
            case 2:
                return QuarterTurn.Rotate180;
            case 3:
                return QuarterTurn.Rotate270;
            default:
                throw new ArgumentOutOfRangeException();
        }
    }

    /// <summary>
    /// Holds the style, page and markup flags that DrawText's passes and the delegates share while
    /// one call runs. A new instance is made for each call.
    /// </summary>
    private sealed class TextLayoutState
    {
        public FontVariant currentStyle;
        public FontAtlas currentPage;
        public FontMetrics font;
        public FontAtlas fallbackPage;
        public Vector2 currentTexelSize;
        public bool escapeNext;
        public Action<FontVariant> applyStyle;
        public bool underlineOn;
        public bool useAlternateColor;

        /// <summary>
        /// Switches the current and fallback pages together when the variant changes. Asking for
        /// the variant already in use does nothing, so currentTexelSize is not recomputed.
        /// </summary>
        internal void SetStyle(FontVariant style)
        {
            if (style != currentStyle)
            {
                currentStyle = style;
                currentPage = font.FontsByVariant[style];
                fallbackPage = font.Fallback == null ? null : font.Fallback.FontsByVariant[style];
                currentTexelSize = currentPage.AtlasSize;
            }
        }

        /// <summary>
        /// Returns true when the character was consumed as markup and must not be measured or
        /// drawn. A backslash makes the next character literal, so "\*" shows an asterisk.
        /// </summary>
        internal bool HandleMarkup(char c)
        {
            // The escape flag lasts exactly one character and is checked before any markup test.
            if (escapeNext)
            {
                escapeNext = false;
                return false;
            }
            if (c == '\\')
            {
                escapeNext = true;
                return true;
            }
            // '*' and '_' toggle between their variant and Regular. Example: '_' while bold
            // switches to Italic, because the current style is not Italic.
            if (c == '*')
            {
                applyStyle(currentStyle == FontVariant.Bold ? FontVariant.Regular : FontVariant.Bold);
                return true;
            }
            if (c == '_')
            {
                applyStyle(currentStyle == FontVariant.Italic ? FontVariant.Regular : FontVariant.Italic);
                return true;
            }
            if (c == '\u2017')
            {
                underlineOn = !underlineOn;
                return true;
            }
            if (c == '\u07F7')
            {
                useAlternateColor = !useAlternateColor;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns no kerning for the first character of a pass, or when the font has no table.
        /// </summary>
        internal float GetKerning(Maybe<char> previous, char c)
        {
            if (!previous.HasValue() || font.KerningTable == null)
            {
                return 0f;
            }
            float value;
            if (font.KerningTable.TryGetValue(new KerningPair(previous.Value(), c), out value))
            {
                // Table values are scaled by font.Spacing / 100. Example: a value of 2 with
                // Spacing 50 gives 1.
                return value * font.Spacing / 100f;
            }
            return 0f;
        }
    }
}
