/*
 * A command holding a GameObject list named ReturnGallerys, null until assigned; the code here
 * neither creates nor fills it.
 */
using UnityEngine;
using System.Collections.Generic;
using uFrame.MVVM;
using ozlib;
using uFrame.Kernel;
using UniRx;

//@Command
public class FindGalleryObjectCommand : FindGalleryObjectCommandBase
{
}

public class FindGalleryObjectCommandBase
{
	private List<GameObject> _ReturnGallerys;
	
	public List<GameObject> ReturnGallerys
	{
		get { return _ReturnGallerys; }
		set { _ReturnGallerys = value; }
	}
}
