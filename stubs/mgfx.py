#!/usr/bin/env python3
"""Stand-in for MonoGame's effect compiler, which cannot run here (it needs Direct3D's HLSL
compiler). Packs the GLSL pixel shader of the bloomatic effect, with its parameters mag, alpha
and hirange, into a MonoGame DesktopGL effect .xnb. It packs this one effect and nothing more.

Usage: python3 stubs/mgfx.py src/Content/bloomatic.glsl src/Content/bloomatic.xnb
"""
import struct
import sys
import zlib


def string(text):
    data = text.encode("utf-8")
    return bytes([len(data)]) + data


def scalar(name, parameter_type, value):
    # class 0 (scalar), type, name, semantic, no annotations, 1x1, no elements or members, data
    return (bytes([0, parameter_type]) + string(name) + string("") + struct.pack("<i", 0) + bytes([1, 1])
            + struct.pack("<ii", 0, 0) + struct.pack("<f", value))


def texture(name):
    # class 3 (object), type 7 (texture2D), no data
    return (bytes([3, 7]) + string(name) + string("") + struct.pack("<i", 0) + bytes([0, 0])
            + struct.pack("<ii", 0, 0))


def effect(glsl):
    code = glsl.encode("utf-8")
    mgfx = b"MGFX" + bytes([10, 0]) + struct.pack("<i", zlib.crc32(code) & 0x7fffffff)
    # one constant buffer holding mag, alpha and hirange (parameters 0, 1, 2) in one vec4
    mgfx += struct.pack("<i", 1) + string("ps_uniforms_vec4") + struct.pack("<hi", 16, 3)
    for index, offset in ((0, 0), (1, 4), (2, 8)):
        mgfx += struct.pack("<iH", index, offset)
    # one pixel shader: sampler ps_s0 reads texture slot 0 (parameter 3), uses constant buffer 0
    mgfx += struct.pack("<i", 1) + bytes([0]) + struct.pack("<i", len(code)) + code
    mgfx += bytes([1, 0, 0, 0, 0]) + string("ps_s0") + bytes([3])
    mgfx += bytes([1, 0, 0])
    mgfx += struct.pack("<i", 4) + scalar("mag", 3, 0.0) + scalar("alpha", 3, 0.0) + scalar("hirange", 1, 0.0)
    mgfx += texture("SpriteTexture")
    # one technique with one pass: no vertex shader, pixel shader 0, no render states
    mgfx += struct.pack("<i", 1) + string("Bloom") + struct.pack("<ii", 0, 1)
    mgfx += string("Pass1") + struct.pack("<iii", 0, -1, 0) + bytes([0, 0, 0])
    mgfx += b"MGFX"
    body = bytes([1]) + string("Microsoft.Xna.Framework.Content.EffectReader, MonoGame.Framework")
    body += struct.pack("<i", 0) + bytes([0, 1]) + struct.pack("<I", len(mgfx)) + mgfx
    return b"XNBd" + bytes([5, 0]) + struct.pack("<I", 10 + len(body)) + body


if __name__ == "__main__":
    with open(sys.argv[1], encoding="utf-8") as source:
        packed = effect(source.read())
    with open(sys.argv[2], "wb") as target:
        target.write(packed)
