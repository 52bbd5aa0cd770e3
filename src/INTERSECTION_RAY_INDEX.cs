/// <summary>
/// Eight ray indices are numbered 0 to 7, and eIRI_MAX equals 8, their count.
/// </summary>
public enum INTERSECTION_RAY_INDEX
{
	eIRI_1ST,
	eIRI_2ST,
	eIRI_3ST,
	eIRI_4ST,
	eIRI_5ST,
	eIRI_6ST,
	eIRI_7ST,
	eIRI_8ST,
	eIRI_MAX
}
