using System.Data;

namespace SIP
{
	/// <summary>
	/// The materials that FormMaterial fills from the materials database: the Materijali table
	/// and the MaterialType table, with the columns in the order the form reads them.
	/// </summary>
	public class materialDataSet : DataSet
	{
		public readonly DataTable Materijali;
		public readonly DataTable MaterialType;

		public materialDataSet()
		{
			Materijali = Tables.Add("Materijali");
			// Numbered by the database; a row added here gets a passing negative number.
			DataColumn materialID = Materijali.Columns.Add("MaterialID", typeof(int));
			materialID.AutoIncrement = true;
			materialID.AutoIncrementSeed = -1;
			materialID.AutoIncrementStep = -1;
			Materijali.PrimaryKey = new DataColumn[] { materialID };
			Materijali.Columns.Add("MaterialName", typeof(string));
			Materijali.Columns.Add("CategoryName", typeof(int));
			Materijali.Columns.Add("Density", typeof(double));
			Materijali.Columns.Add("YoungsModulus", typeof(double));
			Materijali.Columns.Add("LongitudinalWavesVelocity", typeof(double));
			Materijali.Columns.Add("Damping", typeof(double));

			MaterialType = Tables.Add("MaterialType");
			MaterialType.PrimaryKey = new DataColumn[] { MaterialType.Columns.Add("ID", typeof(int)) };
			MaterialType.Columns.Add("MaterialType", typeof(string));
		}
	}
}
