using bririlin.unity.ui;

namespace main
{
	/// <summary>
	/// A set of images and sprites (AppData.resCom_ ...). The art is not part of the game here, so
	/// each is a blank placeholder with a size.
	/// </summary>
	public class ResourceSet
	{
		public Image[] img;
		public Seb[] seb;

		public ResourceSet( int imgNum, int sebNum )
		{
			img = new Image[imgNum];
			for(int loop1=0; loop1<img.Length; loop1++)
			{
				img[loop1] = new Image( 16, 16 );
			}
			seb = new Seb[sebNum];
			for(int loop1=0; loop1<seb.Length; loop1++)
			{
				seb[loop1] = new Seb( loop1, 16, 16, 4 );
			}
		}
	}
}
