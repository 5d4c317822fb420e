using UnityEngine;

/// <summary>
/// Blurs a texture with a box of the given radius, across then down.
/// </summary>
public class LinearBlur
{
	public Texture2D Blur(Texture2D image, int radius)
	{
		var pixels = image.GetPixels();
		pixels = Pass(pixels, image.width, image.height, radius, 1, image.width);
		pixels = Pass(pixels, image.width, image.height, radius, image.width, 1);
		var result = new Texture2D(image.width, image.height);
		result.SetPixels(pixels);
		result.Apply();
		return result;
	}

	/// <summary>
	/// Averages each pixel with its neighbours up to radius steps along one direction (step apart
	/// in the array), lines being lineStep apart.
	/// </summary>
	private static Color[] Pass(Color[] source, int width, int height, int radius, int step, int lineStep)
	{
		var result = new Color[source.Length];
		var length = step == 1 ? width : height;
		var lines = step == 1 ? height : width;
		for (var line = 0; line < lines; line++)
		{
			for (var i = 0; i < length; i++)
			{
				var sum = new Color(0f, 0f, 0f, 0f);
				var count = 0;
				for (var j = Mathf.Max(0, i - radius); j <= Mathf.Min(length - 1, i + radius); j++)
				{
					sum += source[line * lineStep + j * step];
					count++;
				}
				result[line * lineStep + i * step] = sum / count;
			}
		}
		return result;
	}
}
