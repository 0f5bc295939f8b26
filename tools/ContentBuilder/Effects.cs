// Writes the game's two effects as MonoGame XNB (EffectReader, MGFX 10, OpenGL profile) with
// hand-written GLSL 1.10. Layout and GLSL rules: /work/shared/xnb-formats.md sections 8 and 9.
using System;
using System.IO;
using System.Text;

static class Effects
{
    // Vertex shader prologue/epilogue. U = the constant buffer; T(p,k) = XNA row-vector p * float4x4 at register k.
    const string VsHead = "uniform vec4 vs_uniforms_vec4[{0}];\nuniform vec4 posFixup;\n#define U vs_uniforms_vec4\n" +
        "#define T(p,k) vec4(dot(p,U[k]),dot(p,U[k+1]),dot(p,U[k+2]),dot(p,U[k+3]))\n";
    const string Fix = "gl_Position.y*=posFixup.y;gl_Position.xy+=posFixup.zw*gl_Position.ww;" +
        "gl_Position.z=gl_Position.z*2.0-gl_Position.w;}\n";

    // Shadow technique 0 (into the Color shadow map, from the light): light clip-space z (linear in distance for
    // both perspective and orthographic), as q = z/(1+z) packed into RGB (24 bits). Alpha 0 marks "occluder here",
    // so any clear with alpha 1 (MonoGame's discard colour, black, white) reads as "no occluder". Opaque blend.
    const string ShadowVs0 = "attribute vec4 vs_v0;\nvarying vec4 vL;\nvoid main(){vL=T(vs_v0,0);gl_Position=vL;" + Fix;
    const string ShadowPs0 = "varying vec4 vL;\nvoid main(){float z=max(vL.z,0.0);vec3 e=fract(z/(1.0+z)*vec3(1.0,255.0,65025.0));" +
        "e-=e.yzz*vec3(1.0/255.0,1.0/255.0,0.0);gl_FragColor=vec4(e,0.0);}\n";

    // Shadow technique 1 (over the lit scene, premultiplied alpha blend): (0,0,0,0.5) where the shadow map has a
    // nearer occluder, plus the point light added as colour * (1 - distance/range) when range > 0.
    const string ShadowVs1 = "attribute vec4 vs_v0;\nvarying vec4 vL;\nvarying vec3 vW;\n" +
        "void main(){vL=T(vs_v0,0);vW=T(vs_v0,8).xyz;gl_Position=T(vs_v0,4);gl_Position.z-=1e-6*gl_Position.w;" + Fix;
    const string ShadowPs1 = "uniform vec4 ps_uniforms_vec4[3];\nuniform sampler2D ps_s0;\n#define U ps_uniforms_vec4\n" +
        "varying vec4 vL;\nvarying vec3 vW;\nvoid main(){float s=0.0;if(vL.w>0.0){vec2 t=vec2(vL.x,-vL.y)/vL.w*0.5+0.5;" +
        "vec4 m=texture2D(ps_s0,t);float q=dot(m.rgb,vec3(1.0,1.0/255.0,1.0/65025.0));float z=max(vL.z,0.0);" +
        "if(m.a<0.5&&t==clamp(t,0.0,1.0)&&z>q/(1.0-q)+1e-4+1.5e-3*z)s=0.5;}" +
        "float r=U[2].x;float a=r>0.0?clamp(1.0-distance(vW,U[0].xyz)/r,0.0,1.0):0.0;gl_FragColor=vec4(U[1].rgb*a,s);}\n";

    // Particles: POSITION0 = world corner, POSITION1 = centre. The corner's offset from the centre lies in the XY
    // plane; it is turned to face cameraPosition (unchanged for a camera looking down -Z). Output premultiplied.
    const string PartVs = "attribute vec4 vs_v0;\nattribute vec4 vs_v1;\nattribute vec4 vs_v2;\nattribute vec4 vs_v3;\n" +
        "varying vec4 vTexCoord0;\nvarying vec4 vFrontColor;\nvoid main(){vec3 c=vs_v3.xyz;vec3 o=vs_v0.xyz-c;vec3 f=c-U[4].xyz;" +
        "if(dot(f,f)<1e-12)f=vec3(0.0,0.0,-1.0);vec3 r=cross(f,vec3(0.0,1.0,0.0));if(dot(r,r)<1e-8*dot(f,f))r=vec3(1.0,0.0,0.0);" +
        "r=normalize(r);vec3 u=normalize(cross(r,f));gl_Position=T(vec4(c+r*o.x+u*o.y,1.0),0);" +
        "vTexCoord0=vs_v1;vFrontColor=vs_v2;" + Fix;
    const string PartPs = "uniform vec4 ps_uniforms_vec4[1];\nuniform sampler2D ps_s0;\nvarying vec4 vTexCoord0;\nvarying vec4 vFrontColor;\n" +
        "void main(){vec4 c=texture2D(ps_s0,vTexCoord0.xy)*vFrontColor.a;c.rgb*=vFrontColor.rgb*ps_uniforms_vec4[0].x;gl_FragColor=c;}\n";

    public static void Write(string contentDir)
    {
        string dir = Path.Combine(contentDir, "effects", "fixed");
        Directory.CreateDirectory(dir);
        string vs12 = string.Format(VsHead, 12), vs5 = string.Format(VsHead, 5);

        File.WriteAllBytes(Path.Combine(dir, "shadow.xnb"), Xnb(w =>
        {
            w.Write(2); // constant buffers
            Cb(w, "vs_uniforms_vec4", 192, 0, 0, 1, 64, 2, 128);
            Cb(w, "ps_uniforms_vec4", 48, 3, 0, 4, 16, 5, 32);
            w.Write(4); // shaders
            Shader(w, true, vs12 + ShadowVs0, null, 0, 0, false, new byte[] { 0 });
            Shader(w, false, ShadowPs0, null, 0, 0, false, new byte[0]);
            Shader(w, true, vs12 + ShadowVs1, null, 0, 0, false, new byte[] { 0 });
            Shader(w, false, ShadowPs1, "ps_s0", 9, 1, true, new byte[] { 1 }); // shadowMap on slot 1, point/clamp
            w.Write(10); // parameters
            Param(w, 2, "xLightsWorldViewProjection", 4, 4);
            Param(w, 2, "xWorldViewProjection", 4, 4);
            Param(w, 2, "xWorld", 4, 4);
            Param(w, 1, "pointLightPosition", 1, 3);
            Param(w, 1, "pointLightColour", 1, 4);
            Param(w, 0, "pointLightRange", 1, 1);
            Param(w, 1, "cameraPosition", 1, 3);
            Param(w, 1, "lightPosition", 1, 3);
            Param(w, 0, "orthographicWidth", 1, 1);
            Param(w, 3, "shadowMap", 0, 0);
            w.Write(2); // techniques
            Technique(w, "ShadowMap", 0, 1, 1, false);    // Blend One/Zero (opaque)
            Technique(w, "ShadowedScene", 2, 3, 5, false); // Blend One/InverseSourceAlpha
        }));

        File.WriteAllBytes(Path.Combine(dir, "particles.xnb"), Xnb(w =>
        {
            w.Write(2);
            Cb(w, "vs_uniforms_vec4", 80, 0, 0, 1, 64);
            Cb(w, "ps_uniforms_vec4", 16, 2, 0);
            w.Write(2);
            Shader(w, true, vs5 + PartVs, null, 0, 0, false, new byte[] { 0 }, 4);
            Shader(w, false, PartPs, "ps_s0", 3, 0, false, new byte[] { 1 });
            w.Write(4);
            Param(w, 2, "xViewProjection", 4, 4);
            Param(w, 1, "cameraPosition", 1, 3);
            Param(w, 0, "diffuseMultiplier", 1, 1, 1f);
            Param(w, 3, "particleTexture", 0, 0);
            w.Write(1);
            Technique(w, "Particles", 0, 1, 5, true); // premultiplied alpha blend, depth test without depth write
        }));
    }

    // XNB (platform d, version 5, uncompressed, one EffectReader) around an MGFX whose effect key hashes its body.
    static byte[] Xnb(Action<BinaryWriter> body)
    {
        var b = new MemoryStream();
        var bw = new BinaryWriter(b);
        body(bw);
        bw.Write(Encoding.ASCII.GetBytes("MGFX"));
        byte[] mgfx = b.ToArray();
        uint key = 2166136261;
        foreach (byte x in mgfx) key = (key ^ x) * 16777619;
        var o = new MemoryStream();
        var w = new BinaryWriter(o);
        w.Write(Encoding.ASCII.GetBytes("XNBd\u0005\0"));
        w.Write(0); // file size, patched below
        w.Write((byte)1);
        w.Write("Microsoft.Xna.Framework.Content.EffectReader");
        w.Write(0);
        w.Write((byte)0); // shared resources
        w.Write((byte)1); // primary object: reader 1
        w.Write(mgfx.Length + 10);
        w.Write(Encoding.ASCII.GetBytes("MGFX\n\0"));
        w.Write((int)key);
        w.Write(mgfx);
        byte[] r = o.ToArray();
        BitConverter.GetBytes(r.Length).CopyTo(r, 6);
        return r;
    }

    // Constant buffer: name, size, then (parameter index, byte offset) pairs.
    static void Cb(BinaryWriter w, string name, short size, params int[] pairs)
    {
        w.Write(name); w.Write(size); w.Write(pairs.Length / 2);
        for (int i = 0; i < pairs.Length; i += 2) { w.Write(pairs[i]); w.Write((ushort)pairs[i + 1]); }
    }

    // Shader: GLSL, at most one 2D sampler (uniform name, texture parameter index, texture/sampler slot, optional
    // point/clamp state), constant-buffer indices, and `attributes` attributes vs_v0.. (or just Position 0).
    // Particle attributes: vs_v0 Position0, vs_v1 TextureCoordinate0, vs_v2 Color0, vs_v3 Position1.
    static void Shader(BinaryWriter w, bool vertex, string glsl, string sampler, byte param, byte slot, bool pointClamp,
        byte[] cbs, int attributes = 1)
    {
        byte[] src = Encoding.ASCII.GetBytes(glsl);
        w.Write(vertex); w.Write(src.Length); w.Write(src);
        w.Write((byte)(sampler == null ? 0 : 1));
        if (sampler != null)
        {
            w.Write((byte)0); w.Write(slot); w.Write(slot); w.Write(pointClamp);
            if (pointClamp)
            {   // AddressU/V/W Clamp, border colour, filter Point, MaxAnisotropy, MaxMipLevel, MipMapLevelOfDetailBias
                w.Write(new byte[] { 1, 1, 1, 0, 0, 0, 0, 1 }); w.Write(4); w.Write(0); w.Write(0f);
            }
            w.Write(sampler); w.Write(param);
        }
        w.Write((byte)cbs.Length); w.Write(cbs);
        w.Write((byte)(vertex ? attributes : 0));
        byte[] usage = { 0, 2, 1, 0 }, index = { 0, 0, 0, 1 };
        for (int i = 0; vertex && i < attributes; i++)
        {
            w.Write("vs_v" + i); w.Write(usage[i]); w.Write(index[i]); w.Write((short)0);
        }
    }

    // Parameter: class 0 Scalar / 1 Vector / 2 Matrix (all type Single, zero default unless given) or 3 = Texture2D.
    static void Param(BinaryWriter w, byte cls, string name, byte rows, byte cols, float value = 0f)
    {
        w.Write(cls); w.Write((byte)(cls == 3 ? 7 : 3)); w.Write(name); w.Write(""); w.Write(0);
        w.Write(rows); w.Write(cols); w.Write(0); w.Write(0);
        for (int i = 0; cls != 3 && i < rows * cols; i++) w.Write(value);
    }

    // One technique with one pass "P0": blend state (colour and alpha: source One, destination `dest`),
    // and, if depthRead, a depth-stencil state testing LessEqual without writing depth.
    static void Technique(BinaryWriter w, string name, int vs, int ps, byte dest, bool depthRead)
    {
        w.Write(name); w.Write(0); w.Write(1);
        w.Write("P0"); w.Write(0); w.Write(vs); w.Write(ps);
        w.Write(true);
        w.Write(new byte[] { 0, dest, 0, 255, 255, 255, 255, 0, dest, 0, 15, 15, 15, 15 }); w.Write(-1);
        w.Write(depthRead);
        if (depthRead)
        {   // CCW stencil ops, DepthBufferEnable, LessEqual, no depth write, ReferenceStencil, then the stencil fields
            w.Write(new byte[] { 0, 0, 0, 0, 1, 3, 0 }); w.Write(0); w.Write(new byte[] { 0, 0, 0, 0 }); w.Write(-1);
            w.Write((byte)0); w.Write(-1); w.Write(false);
        }
        w.Write(false); // no rasterizer state
    }
}
