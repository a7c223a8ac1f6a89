/*
 * A XAML markup extension that turns a resource name into an image loaded from this assembly's
 * embedded resources; with no name set, it yields no image.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GarsaLin.Renders
{
	/// Imagem embutida neste assembly, pelo nome do recurso
	[ContentProperty(nameof(Source))]
	public class ImageResourceExtension : IMarkupExtension
	{
		public string Source { get; set; }

		public object ProvideValue(IServiceProvider serviceProvider)
		{
			return Source == null ? null : ImageSource.FromResource(Source, typeof(ImageResourceExtension).Assembly);
		}
	}
}
