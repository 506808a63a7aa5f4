// The Jelly effect's shader: a transparent sprite whose texture coordinates wobble with a sine of time, faded by
// _Alpha (0 is opaque; the script sends 1 - its own _Alpha).
Shader "2DxFX/Standard/Jelly"
{
    Properties
    {
        [PerRendererData] _MainTex ("Sprite Texture", 2D) = "white" {}
        _Alpha ("Alpha", Range(0, 1)) = 0
        _Distortion ("Distortion", Range(0, 4)) = 1
        _Inside ("Inside", Range(1, 2)) = 1.1
        _Speed ("Speed", Range(0, 4)) = 1
    }
    SubShader
    {
        Tags { "Queue" = "Transparent" "RenderType" = "Transparent" "IgnoreProjector" = "True" "CanUseSpriteAtlas" = "True" }
        Cull Off
        Lighting Off
        ZWrite Off
        Blend SrcAlpha OneMinusSrcAlpha

        Pass
        {
            CGPROGRAM
            #pragma vertex vert
            #pragma fragment frag
            #include "UnityCG.cginc"

            sampler2D _MainTex;
            float _Alpha, _Distortion, _Inside, _Speed;

            struct appdata { float4 vertex : POSITION; float2 uv : TEXCOORD0; float4 color : COLOR; };
            struct v2f { float4 pos : SV_POSITION; float2 uv : TEXCOORD0; float4 color : COLOR; };

            v2f vert(appdata v)
            {
                v2f o;
                o.pos = UnityObjectToClipPos(v.vertex);
                o.uv = v.uv;
                o.color = v.color;
                return o;
            }

            float4 frag(v2f i) : SV_Target
            {
                float t = _Time.y * _Speed * 4;
                float2 uv = i.uv - 0.5;
                uv += float2(sin(t + uv.y * 8), sin(t * 1.3 + uv.x * 8)) * _Distortion * 0.02;
                float4 c = tex2D(_MainTex, uv / _Inside + 0.5) * i.color;
                c.a *= 1 - _Alpha;
                return c;
            }
            ENDCG
        }
    }
}
