/// <summary>
/// Presenter is a static facade that sends all drawing and resource calls to the render backend
/// held in the shared GameState. It caches the last bound shader, textures, samplers, world matrix
/// with tint, and mesh buffer triple, so that repeated binds skip the backend. ResetState empties
/// that cache, which makes the next binds reach the backend again. It runs after a backend switch,
/// a shader creation, a pixel readback and a render target resize. SetBackend has to run before any
/// call that goes through Backend(), since the backend is stored only there.
/// </summary>
public static class Presenter {
    
    /// <summary>
    /// Sets the length of the cached texture and sampler arrays. BindTextures and BindSamplers read
    /// exactly this many entries from the arrays they are given.
    /// </summary>
    public static readonly int SlotCount = 8;
    
    /// <summary>
    /// Every call looks the state up again through GameLogic.Instance, so the cache belongs to that
    /// instance rather than to this class.
    /// </summary>
    private static GameState GetState() {
        return GameLogic.Instance.PresenterState;
    }
    
    public static IRenderDevice Backend() {
        return GetState().Backend;
    }

    /// <summary>
    /// True only after SetBackend has been given a kind other than ScreenKind.OpenGL.
    /// </summary>
    public static bool UsesAlternateBackend() {
        return GetState().FlipsRenderTargets;
    }
    
    public static void SetBackend(ScreenKind kind, bool wireframe) {
        // ScreenKind.OpenGL installs NullRenderBackend with FlipsRenderTargets false. Every other
        // kind installs GlRenderBackend with it true.
        if (kind == ScreenKind.OpenGL) {
            GetState().Backend = new NullRenderBackend();
            GetState().FlipsRenderTargets = false;
        } else {
            GetState().Backend = new GlRenderBackend();
            GetState().FlipsRenderTargets = true;
        }
        // Wireframe is applied to the newly installed backend. The reset that follows drops
        // bindings cached for the previous backend.
        Backend().SetWireframe(wireframe);
        ResetState();
    }
    
    /// <summary>
    /// The fresh arrays hold only nulls, so the next BindTextures or BindSamplers with any non-null
    /// entry counts as changed. The zero buffer handles likewise make the next DrawMesh rebind its
    /// buffers.
    /// </summary>
    public static void ResetState() {
        GetState().BoundShader = default(ShaderProgram);
        GetState().BoundTextures = new Texture[SlotCount];
        GetState().BoundSamplers = new Sampler[SlotCount];
        GetState().BoundWorldMatrix = default(Matrix4);
        GetState().BoundTint = Color.Black;
        GetState().bhv = System.IntPtr.Zero;
        GetState().bhw = System.IntPtr.Zero;
        GetState().bhx = System.IntPtr.Zero;
    }

    public static nint AllocateHandle(nint handle, int width, int height) {
        return Backend().ResizeTarget(handle, width, height);
    }
    
    /// <summary>
    /// The program starts with a zero handle and a MinValue load time, and it is kept in
    /// ShaderPrograms. The reset afterwards clears the cached shader, so the next SetShaderProgram
    /// reaches the backend.
    /// </summary>
    public static ShaderProgram CreateShaderProgram(string path, string vertexSource, string fragmentSource) {
        var program = new ShaderProgram() {
            Handle = System.IntPtr.Zero, SourcePath = path, LoadTime = System.DateTime.MinValue, VertexSource = vertexSource, FragmentSource = fragmentSource
        };
        GetState().ShaderPrograms.Add(program);
        Backend().IsResourceValid(program);
        ResetState();
        return program;
    }

    /// <summary>
    /// Size is the float copy of the pixel size. IsCanvas is false, so WriteTexturePixels and
    /// CopyTexture will reject this texture.
    /// </summary>
    public static Texture CreateTextureFromPixels(PixelBuffer pixels) {
        var texture = new Texture() {
            PixelSize = new Index2(pixels.GetWidth(), pixels.GetHeight())
        };
        texture.Size = texture.PixelSize.ToVector2();
        texture.Handle = Backend().CreateTexture(pixels.Channels, pixels.Data, (uint)pixels.GetWidth(), (uint)pixels.GetHeight());
        texture.IsCanvas = false;
        texture.Channels = pixels.Channels;
        return texture;
    }
    
    /// <summary>
    /// The result is a canvas in RGBA, so it is accepted by both WriteTexturePixels and
    /// ReadTexturePixels.
    /// </summary>
    public static Texture CreateRenderTexture(int width, int height) {
        var texture = new Texture() {
            PixelSize = new Index2(width, height)
        };
        texture.Size = texture.PixelSize.ToVector2();
        texture.Handle = Backend().CreateDepthBuffer((uint)width, (uint)height);
        texture.IsCanvas = true;
        texture.Channels = ColorChannels.RGBA;
        return texture;
    }

    public static void WriteTexturePixels(Texture texture, int x, int y, int width, int height, byte[] data) {
        if (!texture.IsCanvas) {
            throw new DebugAbortException("E2829: Can't set pixel data: texture is not a canvas");
        }
        // The far edge of the rectangle must fit. For example, on a texture 64 pixels wide, x 60
        // with width 8 reaches 68, which is more than 64, so the call aborts.
        if (x + width > texture.PixelSize.X || y + height > texture.PixelSize.Y) {
            throw new DebugAbortException("E2829: Can't set pixel data: update rectangle exceeds texture size");
        }
        Backend().UpdateTextureRegion(texture.Handle, (uint)x, (uint)y, (uint)width, (uint)height, data);
    }
    
    public static PixelBuffer ReadTexturePixels(Texture texture) {
        if (texture.Channels != ColorChannels.RGBA) {
            throw new DebugAbortException("E2821: Cannot get pixel data: texture is not RGBA");
        }
        // The buffer holds four bytes per pixel because RGBA is required. A 256 by 128 texture
        // gives 131072 bytes, which the backend fills before the cache is reset.
        var data = new byte[texture.PixelSize.X * texture.PixelSize.Y * 4];
        Backend().UploadBufferData(texture.Handle, data);
        ResetState();
        return new PixelBuffer(texture.Channels, texture.PixelSize.X, texture.PixelSize.Y, data);
    }
    
    public static void CopyTexture(Texture texture, Texture source) {
        // Only the destination is checked for being a canvas.
        if (!texture.IsCanvas) {
            throw new DebugAbortException("E2829: Can't set pixel data: texture is not a canvas");
        }
        Backend().BindResource(texture.Handle, source.Handle);
    }
    
    public static void DisposeTexture(Texture texture) {
        // A zero handle skips the backend call, so a repeated dispose only resets LoadTime.
        if (texture.Handle != System.IntPtr.Zero) {
            Backend().UnbindResource(texture.Handle);
            texture.Handle = System.IntPtr.Zero;
        }
        texture.LoadTime = System.DateTime.MinValue;
    }
    
    public static Mesh CreateStaticMesh(MeshVertex[] vertices, ushort[] indices) {
        var mesh = new Mesh();
        // The backend writes the three buffer handles straight into the mesh fields. DrawMesh
        // later compares these against its cached triple.
        Backend().CreateMesh(vertices, (uint)vertices.Length, indices, (uint)indices.Length, out mesh.dhq, out mesh.dho, out mesh.dhp);
        // dhr false marks the mesh as static, so UpdateMesh and UpdateMeshFromBuffers abort on it.
        // dhv starts at the full index count, which makes the whole mesh drawable at once.
        mesh.dhr = false;
        mesh.dhs = vertices.Length;
        mesh.dht = indices.Length;
        mesh.dhu = vertices.Length;
        mesh.dhv = indices.Length;
        return mesh;
    }
    
    public static Mesh CreateDynamicMesh(int vertexCapacity, int indexCapacity) {
        var mesh = new Mesh();
        Backend().CreateBufferSet((uint)vertexCapacity, (uint)indexCapacity, out mesh.dhq, out mesh.dho, out mesh.dhp);
        // dhr true allows updates. dhs and dht keep the capacities, while dhu and dhv start at
        // zero, so any nonzero DrawMesh aborts until an update supplies indices.
        mesh.dhr = true;
        mesh.dhs = vertexCapacity;
        mesh.dht = indexCapacity;
        mesh.dhu = 0;
        mesh.dhv = 0;
        return mesh;
    }
    
    public static void UpdateMesh(Mesh mesh, MeshVertex[] vertices, ushort[] indices) {
        if (!mesh.dhr) {
            throw new DebugAbortException("E2829: Can't modify generator context for static context");
        }
        Backend().UpdateMesh(mesh.dho, mesh.dhp, vertices, vertices.Length, indices, indices.Length);
        // The uploaded counts replace dhu and dhv, and dhv then becomes the limit DrawMesh checks.
        mesh.dhu = vertices.Length;
        mesh.dhv = indices.Length;
    }
    
    public static void UpdateMeshFromBuffers(Mesh mesh, ArrayView<MeshVertex> vertices, ArrayView<ushort> indices) {
        if (!mesh.dhr) {
            throw new DebugAbortException("E2829: Can't modify generator context for static context");
        }
        // Same as UpdateMesh, except that the backing arrays and counts come from the array views.
        Backend().UpdateMesh(mesh.dho, mesh.dhp, vertices.Items(), vertices.Count(), indices.Items(), indices.Count());
        mesh.dhu = vertices.Count();
        mesh.dhv = indices.Count();
    }

    public static OffscreenTarget CreateRenderTarget(int width, int height, float logicalWidth, float logicalHeight, bool withDepth) {
        // A request with depth throws, so the backend call below always receives false for
        // withDepth.
        if (withDepth) {
            throw new System.NotSupportedException();
        }
        var target = new OffscreenTarget();
        nint textureHandle;
        target.Handle = Backend().CreateDepthState((uint)width, (uint)height, withDepth, out textureHandle);
        target.ColorTexture = new Texture();
        target.ColorTexture.PixelSize = new Index2(width, height);
        // The logical size can differ from the pixel size in PixelSize. ResizeRenderTarget passes this
        // logical size to the backend.
        target.ColorTexture.Size = new Vector2(logicalWidth, logicalHeight);
        target.ColorTexture.Handle = textureHandle;
        target.ColorTexture.IsCanvas = false;
        target.ColorTexture.Channels = ColorChannels.RGBA;
        target.ColorTexture.IsTargetTexture = true;
        return target;
    }
    
    public static void DisposeRenderTarget(OffscreenTarget target) {
        // The colour texture handle is released first, then the target itself.
        Backend().UnbindResource(target.ColorTexture.Handle);
        Backend().ReleaseResource(target.Handle);
    }
    
    public static void ClearSurfaceColor(RenderTarget surface, Color color) {
        Backend().SetClearColor(surface.Renderer, color);
    }
    
    public static void ClearRenderTargetColor(OffscreenTarget target, Color color) {
        Backend().SetBlendColor(target.Handle, color);
    }
    
    public static void ClearRenderTarget(OffscreenTarget target) {
        // Begins a frame on the target. PresentRenderTarget ends it.
        Backend().BeginFrame(target.Handle);
    }
    
    public static void PresentRenderTarget(OffscreenTarget target) {
        Backend().EndFrame(target.Handle);
    }
    
    public static void SetSurfaceSize(RenderTarget surface) {
        Backend().SetViewportSize(surface.Renderer, surface.GetSize().X, surface.GetSize().Y);
    }
    
    public static void ResizeRenderTarget(OffscreenTarget target) {
        // Passes the logical Size, not PixelSize, then resets the cache so bindings are reissued.
        Backend().SetDepthRange(target.Handle, target.ColorTexture.Size.X, target.ColorTexture.Size.Y);
        ResetState();
    }

    public static void SetDepthWrite(bool enabled) {
        Backend().SetDepthTestEnabled(enabled);
    }

    public static void SetBlendMode(BlendMode mode) {
        Backend().SetRenderState(mode);
    }

    public static void SetViewport(float scale, Bounds2 bounds) {
        // Turns the bounds into a min corner plus width and height.
        var rect = new ViewportRect(bounds.Min.X, bounds.Min.Y, bounds.Width, bounds.Height);
        Backend().SetTimeParams(scale, rect);
    }
    
    public static void SetViewAndProjection(Matrix4 view, Matrix4 projection) {
        Backend().SetViewMatrices(ref view, ref projection);
    }
    
    public static void SetWorldMatrix(Matrix4 world, Color color) {
        // The backend is called only when the matrix or the tint differs from the last pair sent,
        // and both values are then cached together.
        if (GetState().BoundWorldMatrix != world || GetState().BoundTint != color) {
            GetState().BoundWorldMatrix = world;
            GetState().BoundTint = color;
            Backend().SetModelTint(ref world, color);
        }
    }
    
    public static void SetShaderProgram(ShaderProgram program) {
        // When the program matches the cached one, no backend call is made.
        if (program != GetState().BoundShader) {
            GetState().BoundShader = program;
            Backend().ClearTarget(program.Handle);
        }
    }

    public static void BindTextures(Texture[] textures) {
        bool changed = false;
        // Every one of the SlotCount slots is compared and the cache is updated slot by slot.
        for (int i = 0; i < SlotCount; i++) {
            if (textures[i] != GetState().BoundTextures[i]) {
                GetState().BoundTextures[i] = textures[i];
                changed = true;
            }
        }
        if (changed) {
            // When any slot changed, the handles of all slots are sent. For example, a change in
            // slot 3 alone still sends all eight. Each entry must be non-null because its Handle
            // is read.
            var handles = new nint[SlotCount];
            for (int i = 0; i < SlotCount; i++) {
                handles[i] = textures[i].Handle;
            }
            Backend().DestroyResources(handles);
        }
    }
    
    public static void BindSamplers(Sampler[] samplers) {
        bool changed = false;
        for (int i = 0; i < SlotCount; i++) {
            if (samplers[i] != GetState().BoundSamplers[i]) {
                GetState().BoundSamplers[i] = samplers[i];
                changed = true;
            }
        }
        if (changed) {
            // The whole sampler array is sent, not just the slots that changed.
            Backend().BindTextures(samplers);
        }
    }
    
    public static void DrawMesh(Mesh mesh, int indexCount, int firstIndex, int baseVertex) {
        // A zero count returns before the range check, so it never aborts.
        if (indexCount == 0) {
            return;
        }
        // For example, with dhv 36, firstIndex 30 and indexCount 12 reach 42, which is more than
        // 36, so the call aborts.
        if (firstIndex + indexCount > mesh.dhv) {
            throw new DebugAbortException("E2829: Cannot draw more vertices than are allocated in the index buffer");
        }
        // The mesh buffers are rebound only when the triple differs from the one last bound, which
        // makes consecutive draws of the same mesh cheap.
        if (mesh.dhq != GetState().bhv || mesh.dho != GetState().bhw || mesh.dhp != GetState().bhx) {
            Backend().CopyBuffer(mesh.dhq, mesh.dho, mesh.dhp);
            GetState().bhv = mesh.dhq;
            GetState().bhw = mesh.dho;
            GetState().bhx = mesh.dhp;
        }
        Backend().DrawPrimitives((uint)indexCount, (uint)firstIndex, baseVertex);
    }
    
    public static void DrawWholeMesh(Mesh mesh) {
        // Draws all dhv current indices, starting at index 0 and vertex 0.
        DrawMesh(mesh, mesh.dhv, 0, 0);
    }

    public static void SetSurfaceTarget(RenderTarget surface, int index) {
        Backend().BindBufferSlot(surface.WindowHandle, surface.Renderer, index);
    }
    
    public static void SetSurfaceViewport(RenderTarget surface, int width, int height) {
        Backend().SetScissorRect(surface.Renderer, width, height);
    }
    
    public static Texture LoadTexture(string path, ColorChannels channels) {
        // The path must carry no extension. The texture comes back with zero size and handle, and
        // it is only recorded in LoadedTextures here.
        if (System.IO.Path.GetExtension(path) != string.Empty) {
            throw new System.ArgumentException("E2829: texturePath '" + path + "' should not have a file extension'");
        }
        var texture = new Texture() {
            Size = Vector2.Zero,
            PixelSize = Index2.Zero,
            Handle = System.IntPtr.Zero,
            IsCanvas = false,
            Channels = channels,
            SourcePath = path,
            LoadTime = System.DateTime.MinValue};
        // The texture stays in LoadedTextures with a MinValue load time.
        GetState().LoadedTextures.Add(texture);
        return texture;
    }
    
    public static string GetCacheFilePath(string path) {
        // Builds the cache path beside the source file. For example, assets/hero.png becomes
        // assets/_Workspace/hero.png.dds, and the folder is created if it is missing.
        string cacheDirectory = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(path), "_Workspace");
        string fileName = System.IO.Path.GetFileName(path);
        if (!System.IO.Directory.Exists(cacheDirectory)) {
            System.IO.Directory.CreateDirectory(cacheDirectory);
        }
        return System.IO.Path.Combine(cacheDirectory, fileName + ".dds");
    }

    /// <summary>
    /// Shows what was drawn into the window.
    /// </summary>
    public static void PresentSurface(RenderTarget surface) {
        // Ends the frame that ClearSurface began on the same renderer.
        Backend().EndFrame(surface.Renderer);
    }

    public static void ClearSurface(RenderTarget surface) {
        Backend().BeginFrame(surface.Renderer);
    }
}
