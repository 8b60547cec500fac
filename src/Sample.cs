/*
 * One capture step: the time T passed in and, per camera index, the processed and raw images that
 * Result reads by position. The two-argument constructor leaves Images as an empty list.
 */
using System.Collections.Generic;

using LotusAPI;
using LotusAPI.HW;
using LotusAPI.MV;
using LotusAPI.Settings;
using LotusAPI.Unit;
using LotusAPI.Data;
using LotusAPI.Data.Database.MSSQL;

namespace WELDEFEN.App.FixedCamSealerInspection
{
	public class Sample
	{
		public double T { get; set; } = 0.0;
		public List<Image> Images { get; set; } = new List<Image>();
		public List<Image> RawImages { get; set; } = new List<Image>();

		public Sample(double time_ms, List<Image> raw_imgs)
		{
			T = time_ms;
			RawImages = raw_imgs;
		}
		public Sample(double time_ms, List<Image> imgs, List<Image> raw_imgs)
		{
			T = time_ms;
			Images = imgs;
			RawImages = raw_imgs;
		}
	}
}
