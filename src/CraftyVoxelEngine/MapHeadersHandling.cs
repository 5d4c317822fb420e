/*
 * Header-reading stages in prefix order: main header, data headers, chunk headers, then linking.
 */
namespace CraftyVoxelEngine
{
	public enum MapHeadersHandling
	{
		_0_None,
		_1_ReadMainHeader,
		_2_ReadDataHeaders,
		_3_ReadChunkHeaders,
		_4_LinkChunkHeaders,
	}
}
