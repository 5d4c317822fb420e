/*
 * Combines votes from each applicant. If any applicant's latest vote equals mainAnchor,
 * actualValue becomes mainAnchor; otherwise it becomes the opposite.
 */
using System;
using System.Collections.Generic;

namespace SolleTo.Utils;

public class VoteCounter : IDisposable
{
	public bool actualValue { get; private set; }

	public bool mainAnchor;

	private Dictionary<object, bool> enableScore_ = new Dictionary<object, bool>();

	public bool SetEnable(object applicant, bool enabled)
	{
		// A new vote replaces that applicant's earlier one. With mainAnchor false, votes A true
		// and B false give false.
		this.enableScore_[applicant] = enabled;
		foreach (bool value in this.enableScore_.Values)
		{
			if (value == this.mainAnchor)
			{
				return this.actualValue = this.mainAnchor;
			}
		}
		return this.actualValue = !this.mainAnchor;
	}

	public void Dispose()
	{
		this.enableScore_.Clear();
	}
}
