/*
 * Set writes only the amount, as text, into value; title is left unchanged.
 */
using UnityEngine;

public class LabelPair : MonoBehaviour
{
	public UILabel title;
	public UILabel value;

	public void Set(BriefAmountInfo info)
	{
		value.text = info.amount.ToString();
	}
}
