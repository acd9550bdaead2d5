// Bloom pixel shader of the bloomatic effect, run behind SpriteBatch's vertex shader.
// ps_uniforms_vec4[0] holds the effect parameters: x = mag, y = alpha, z = hirange.
uniform vec4 ps_uniforms_vec4[1];
uniform sampler2D ps_s0;
varying vec4 vTexCoord0;

void main()
{
    float mag = ps_uniforms_vec4[0].x;
    vec2 uv = vTexCoord0.xy;
    vec4 color = texture2D(ps_s0, uv);
    color += texture2D(ps_s0, uv + vec2(mag, 0.0));
    color += texture2D(ps_s0, uv - vec2(mag, 0.0));
    color += texture2D(ps_s0, uv + vec2(0.0, mag));
    color += texture2D(ps_s0, uv - vec2(0.0, mag));
    color /= 5.0;
    if (ps_uniforms_vec4[0].z != 0.0) color *= color;
    gl_FragColor = color * ps_uniforms_vec4[0].y;
}
