// Stand-in for NGUI's TypewriterEffect: reveals the text of the label on the same object a few
// characters at a time (the label keeps its whole text; the typed count is the effect's own).
using UnityEngine;

public class TypewriterEffect : MonoBehaviour
{
	public int charsPerSecond = 20;

	UILabel mLabel;
	string mFullText;
	float mShown;
	bool mReset = true;
	bool mActive;

	// Starts typing again from the first character of the label's current text.
	public void ResetToBeginning()
	{
		mReset = true;
		mShown = 0f;
		mActive = true;
	}

	// Shows the whole text at once.
	public void Finish()
	{
		Label();
		mReset = false;
		mFullText = mLabel != null ? mLabel.text : "";
		mShown = mFullText.Length;
		mActive = false;
	}

	// Enabling the effect restarts it (the text set after enabling is what gets typed).
	void OnEnable() { ResetToBeginning(); }

	void Update()
	{
		Label();
		string text = mLabel != null ? mLabel.text : "";
		if (mReset || text != mFullText)
		{
			mReset = false;
			mFullText = text;
			mShown = 0f;
			mActive = true;
		}
		if (!mActive) return;
		mShown += charsPerSecond * Time.unscaledDeltaTime;
		if (mShown >= mFullText.Length)
		{
			mShown = mFullText.Length;
			mActive = false;
		}
	}

	void Label()
	{
		if (mLabel == null) mLabel = GetComponent<UILabel>();
	}
}
