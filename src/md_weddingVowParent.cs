using UnityEngine;

public class md_weddingVowParent : MonoBehaviour
{
	// Start is called before the first frame update
	void Start()
    {
        
    }

	// Update is called once per frame
	void Update()
    {
        
    }

	void setRootNoteOnParent(string rootNote)
    {
		// BroadcastMessage calls the named method on this object and all of its children.
		gameObject.BroadcastMessage("newRootNoteForChildren", rootNote);
    }

    void setNewLengthOnParent(string newNoteLength)
    {
        // The length is passed on as a string, the same as the root note.
        gameObject.BroadcastMessage("newLength", newNoteLength);
    }
}
