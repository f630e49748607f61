namespace Alrinor.Sprout.Windows.Controls.Effects
{
    using System.IO;
    using System.Windows;
    using System.Windows.Media;
    using System.Windows.Media.Effects;
    using Alrinor.Sprout.Windows.Controls.Properties;

    /// <summary>
    /// Inverts the colours of the element it is applied to, through the compiled pixel shader in
    /// the InvertEffect resource (a blank placeholder here: the shader is missing).
    /// </summary>
    public sealed class InvertEffect : ShaderEffect
    {
        public static readonly DependencyProperty InputProperty = RegisterPixelShaderSamplerProperty("Input", typeof(InvertEffect), 0);

        public InvertEffect()
        {
            var pixelShader = new PixelShader();
            pixelShader.SetStreamSource(new MemoryStream(Resources.InvertEffect));
            this.PixelShader = pixelShader;
            this.UpdateShaderValue(InputProperty);
        }

        public Brush Input
        {
            get { return (Brush)this.GetValue(InputProperty); }
            set { this.SetValue(InputProperty, value); }
        }
    }
}
