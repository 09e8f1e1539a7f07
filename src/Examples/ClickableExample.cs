/*
 * Runs a branching story in a TextBox: each entry of a static table maps a key to marked-up text,
 * and tags in that text named after other keys act as links. OnEnable shows the "#begin" entry.
 * While the pointer is over the object, Update raycasts from the main camera whenever the mouse
 * moves, asks the TextBox for the innermost tag at the hit point, and swaps the cursor texture
 * when a link starts or stops being hovered. OnPointerDown replaces the text with the hovered
 * key's entry, and OnPointerExit clears the hover state; all of these share hasPointer,
 * hasActiveKey, activeKey and lastCursorPosition.
 */
using System.Collections.Generic;
using UnityEngine;
using DrateVik.Clipping;
using DrateVik.EventSystem;

namespace DrateVik.TextBox.Examples {

	/// <summary>
	/// Example that shows how to make text clickable.
	/// </summary>
	[RequireComponent(typeof(TextBox))]
	public class ClickableExample : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler, IPointerDownHandler
	{
		/// <summary>
		/// Static, so it is shared by every instance. Keys start with '#', and a value's links are
		/// tags named after other keys, such as the #moon tag around "moonless" in the "#begin"
		/// text. Update treats a tag as a link only if its name is one of these keys, so any other
		/// tag name is ignored.
		/// </summary>
		static Dictionary<string, string> texts = new Dictionary<string, string>
		{
			{ "#begin",
				"It is a cloudy and <?><#moon>moonless</></> night. " +
				"But I am not bothered by the <?><#darkness>darkness</></>, I can see well enough.\n\n" +
				"How often have I come to this place now? I lost count.\n\n" +
				"<!><#graveyard>Enter the graveyard.</></>" },
			{ "#moon",
				"I might have liked the moon once, but no more. " +
				"Its bleak light reminds me of the coldness inside of me.\n\n" +
				"<?><#begin>I don't want to think about this.</></>" },
			{ "#darkness",
				"Darkness is comforting. I do not like to be seen. " +
				"People always have questions, and I have run out of excuses.\n\n" +
				"<?><#begin>I should get moving.</></>" },
			{ "#graveyard",
				"I open the <?><#gate>large iron gate</></>. It loudly complains, but easily moves.\n\n" +
				"The graveyard lies ahead, a <?><#labyrinthine>labyrinthine</></> jumble of <?><#tombs>tombs</></>, " +
				"<?><#hedges>hedges</></>, and <?><#graves>graves</></>.\n\n" +
				"There is only one grave that matters to me. If I focus, I can <!><#walk>walk straight to it</></>." },
			{ "#gate",
				"Is the gate's purpose to keep people out, or in? " +
				"It doesn't do a good job either way. " +
				"Maybe it's just ornamental, like many other things in the " +
				"<?><#graveyard>graveyard</></>." },
			{ "#labyrinthine",
				"Why is this place so confusing? It makes no sense. " +
				"But there are many people that visit it during the day, " +
				"and I never heard of complaints. I can see their tracks, but I can never figure out which way they're going. " +
				"Am I the only one that doesn't understand?\n\n" +
				"<!><#lost>Now I am lost.</></>" },
			{ "#lost",
				"I think my memory is more clouded every time I visit this place. " +
				"I do recall losing my way many times, as I did now. " +
				"But sometimes I go straight where I want to go. Maybe. I'm not sure.\n\n" +
				"I wander the graveyard for I don't know how long. " +
				"Is this night endless?\n\n" +
				"<!><#walk>Finally, I see that which I seek.</></>" },
			{ "#tombs",
				"Some of the dead have private tombs. " +
				"Materialism taken with them to their graves, I guess. " +
				"I can't help casting sideways glances to some of the larger ones. " +
				"Am I jealous? Is this wrong?\n\n" +
				"I shouldn't think about this. <!><#lost>Now I am lost.</></>" },
			{ "#hedges",
				"The hedges annoy me. To me, they seem misplaced. " +
				"The only obviously living things in this otherwise serene place of all that is dead. " +
				"Or at least, what should be dead. " +
				"I'm not sure whether I belong here or not. " +
				"Regardless, I must visit.\n\n" +
				"Also, the hedges get in my way. Do they move to block my path? " +
				"They are alive, after all. <!><#lost>Now I am lost.</></>" },
			{ "#graves",
				"There are so many different graves! Some modest, some garish. " +
				"Some draped with fresh gifts, some left in peace for who knows how long?\n\n" +
				"I like the modest stone ones. For one person only, " +
				"no crowding. Just a name, and two dates.\n\n" +
				"I see a grave that has only one date. I stare at it for a long time, " +
				"fighting back tears...\n\n" +
				"<!><#lost>Now I am lost.</></>" },
			{ "#walk",
				"Walking toward that one grave... the grave of graves...\n\n" +
				"The emotions still linger, raw as ever. I don't know if they will ever fade.\n\n" +
				"I cannot help but speak. It must be said, again, even if just a whisper...\n\n" +
				"<m>No parent should have to bury their own child.</>\n\n" +
				"<!><#stand>I stand in front of the grave.</>" },
			{ "#stand",
				"I put her on this world, and I put her in this grave. " +
				"It is a sad tale, and it should have ended right there.\n\nBut it did not.\n\n" +
				"<m>How are you doing?</>\n\nI try to sound casual when asking this question.\n\n" +
				"<!><#answer>Wait for an answer.</></>" },
			{ "#answer",
				"A chilling mist rises from the grave. " +
				"It is soothing, in a way, until it solidifies into a shape " +
				"that is painful for me to watch. " +
				"Regret? Joy? Shame? Love? Hate? I cannot tell, I am a mess inside.\n\n" +
				"<d>I am fine, mother.</>\n\nDoes she smile, or smirk? " +
				"It is hard to tell with those fangs. I never smiled again after seeing them.\n\n" +
				"<d>Have you brought me something?</>\n\n" +
				"<!><#gift>Remember the gift.</></>"},
			{ "#gift",
				"Did I bring something? Why is it so hard to think straight? " +
				"What did I intend to bring this time? I look at what I hold in my hands.\n\n" +
				"<?><#flowers>Flowers...</>\n" +
				"<#stake>A wooden stake...</>\n" +
				"<#blood>A vial with fresh blood...</>\n" +
				"<#nothing>Nothing...</></>" },
			{ "#flowers",
				"<m>Flowers... I brought you flowers?</>\n\n" +
				"It is a bundle of multicolored, bright flowers. Big ones. " +
				"They stick out like a sore thumb in this bleak place.\n\n" +
				"<d>Oh thanks mon! They're even better than the real ones you put on my grave today!</>\n\n" +
				"Real ones? Wait, I did! I get it now. And it is time to end this.\n\n" +
				"<!><#lucid>Become lucid.</></>" },
			{ "#lucid",
				"I am dreaming. This was a nightmare, but I tamed the horse. " +
				"My child has passed away, but she is not a monster. " +
				"I am not a monster.\n\n" +
				"I look at her. She is now how she really was. Or maybe the ideal image of how I remember her. " +
				"That is fine.\n\n" +
				"<d>Shall we go on a magical adventure?</>\n\n" +
				"<m>Yes, let's have some fun, as long as this night lasts!</>\n\n" +
				"<!><#begin>I no longer fear this dream.</></>" },
			{ "#stake",
				"I brought a wooden stake this time. "+
				"Put it through the heart, and it should grant permanent rest. " +
				"At least, that's what all the stories say. " +
				"At this point, I'm willing to try anything.\n\n" +
				"<m>I brought this wooden stake...</>\n\n" +
				"But for whom did I bring it?\n\n" +
				"<!><#stake-daughter>For my daughter...</>\n" +
				"<#stake-myself>For myself...</></>" },
			{ "#stake-daughter",
				"I collect myself. I must be firm now.\n\n" +
				"<m>It is way past your bedtime.</>\n\n" +
				"<d>But I cannot sleep!</>\n\n<m>This will put you to sleep.</>\n\n" +
				"I put my hand on her shoulder and hold her tight.\n\n" +
				"<d>I'm not sure that will work, mommy...</>\n\n" +
				"<m>Maybe it does... I really hope it does!</>\n\n" +
				"I thrust with all my strength, driving the stake through my daughter's heart. " +
				"Overcome with nausea I nearly faint, but I snap out of it as I hit the gravestone. " +
				"The monster has turned into mist, dissipating.\n\n" +
				"<!><#begin>I fear this nightmare is not over...</></>" },
			{ "#stake-myself",
				"<m>I can no longer do this. I want it to end.</>\n\n" +
				"<d>But you must! I cannot leave this place, while you are not so bound!</>\n\n" +
				"<m>That makes it worse! You only drink the blood...</>\n\n" +
				"<d>You have no choice, for I command you!</>\n\n" +
				"Such irony, a parent the slave of its child. Both monsters of the night. " +
				"I cannot defy her, but I know her well. " +
				"She is, after all, my little daughter.\n\n" +
				"<!><#give-stake>Give her the stake.</></>" },
			{ "#give-stake",
				"<m>I know, but my heart pains me so much I cannot do the deed. " +
				"That's why I brought this...</>\n\n" +
				"I hand her the stake. She will unknowingly seal my fate.\n\n" +
				"<m>Put this through my heart, and I will be free from the feelings that hold me back.</>\n\n" +
				"<d>Okay!</>\n\n" +
				"My master, my daughter, snatches the stake from me and promptly rams it through my chest. " +
				"I gasp as searing pain shoots through my entire body. " +
				"Is this it? Am I freed from this curse? " +
				"My body dissolves into fine mist... " +
				"The last thing I see is her smiling face...\n\n" +
				"<!><#begin>I am afraid this is not the end...</></>" },
			{ "#blood",
				"<m>Here is the blood...</>\n\n" +
				"<d>Yes! Thank you!</>\n\n" +
				"She grabs the vial and eagerly drinks the blood. " +
				"It's like she becomes a bit more colorful when she does so. " +
				"Why do I find this so fascinating to watch?\n\n" +
				"<d>Did you get enough for yourself too? I can't have you being weak!</>\n\n" +
				"<m>Yes, I did. Don't worry.</>\n\n" +
				"I rub my finger across my fangs. Sure enough, " +
				"there's still some blood on them. I show it to her.\n\n" +
				"<d>Good good! You're the best mom!</>\n\n" +
				"Yes, I guess I am. I keep my daughter well-fed. " +
				"That's what a parent is supposed to do, right? " +
				"Doesn't matter whether we're alive, or dead.\n\n" +
				"<!><#begin>I will visit again, soon.</></>" },
			{ "#nothing",
				"<m>I just came here to visit. It must be so lonely here!</>\n\n" +
				"I try to pretend to be happy. Then I bow down and give her a hug. " +
				"She just stands there and accepts the embrace. She is very cold.\n\n" +
				"<d>I'm hungry. Mom. You know what I need, right?</>\n\n" +
				"I hold her tighter, ignoring the cold, and close my eyes.\n\n" +
				"<m>Mommy cannot get that for you...</>\n\n" +
				"<d>Mom!</>\n\n" +
				"<m>I'm sorry. So sorry...</>\n\n" +
				"<!><#run>Run away...</>\n" +
				"<#cry>Cry...</>" },
			{ "#run",
				"I want to hug my child, she is freezing! " +
				"But she does not shiver... It is I who shivers. " +
				"The embrace is killing me, it is so hard to let go, but I must...\n\n" +
				"I jump up and breathe. How long did I hold my breath?\n\n" +
				"<d>Mom?</>\n\n" +
				"I turn around and run...\n\n" +
				"<d>Mom!? Come back!</>\n\n" +
				"Tears roll down my cheeks, the pain is immense. But I keep running...\n\n" +
				"<d>You must come back!</>\n\n" +
				"<m>I will!</>\n\n" +
				"I cannot help but shout.\n\n" +
				"<m>I will! Just not today!</>\n\n" +
				"<!><#begin>I must return, soon...</>" },
			{ "#cry",
				"I cannot hold back the tears. It hurts when they come out, " +
				"but it is even more painful to keep them inside. " +
				"I pour them out as I cling to my cold daughter.\n\n" +
				"<d>Mom, are you all right?</>\n\n" +
				"<m>No, mommy is not all right. Not at all!</>\n\n" +
				"I feel so aweful that I laugh. Like everything is one big joke. " +
				"But it is not. I really don't make sense any more.\n\n" +
				"<d>Can I help?</>\n\n" +
				"She asks this with her oh so sweet voice. I really want to believe her.\n\n" +
				"<m>That would be nice...</>\n\n" +
				"Finally, she returns my embrace. " +
				"As we hug, I really believe that everything will be all right.\n\n" +
				"Suddenly, heat fills my body. Have I been bitten? Did she bite me? I don't know... " +
				"It doesn't matter... I am here... with my daughter...\n\n" +
				"<!><#begin>Forever...</></>" },
		};

		/// <summary>
		/// Clip box, to pan when cursor is near an edge.
		/// </summary>
		public ClipBox clipBox;

		/// <summary>
		/// Cursor to use when not hovering over anything.
		/// </summary>
		public Texture2D cursorNormal;

		/// <summary>
		/// Cursor to use when hovering over a link.
		/// </summary>
		public Texture2D cursorHover;

		/// <summary>
		/// Fetched in OnEnable; the RequireComponent attribute keeps a TextBox on the same object.
		/// </summary>
		TextBox textBox;
		/// <summary>
		/// Key from the most recent raycast that hit the text. It can be stale, so it is only read
		/// while hasActiveKey is true.
		/// </summary>
		string activeKey;
		/// <summary>
		/// Set and cleared by the pointer enter and exit events; Update does nothing while it is
		/// false.
		/// </summary>
		bool hasPointer;
		/// <summary>
		/// True only after Update found a tag naming a key in texts, so OnPointerDown can index
		/// texts with activeKey safely. It also records which cursor texture is shown, so SetCursor
		/// runs only when the state changes.
		/// </summary>
		bool hasActiveKey;
		/// <summary>
		/// Mouse position seen by the last Update that did work. Resetting it to zero forces the
		/// next Update to raycast again, even if the mouse has not moved.
		/// </summary>
		Vector3 lastCursorPosition;

		// Remember good frame rate.
		void OnEnable()
		{
			// A global setting on Application, so it applies to the whole app, not just this
			// component.
			Application.targetFrameRate = 30;
			textBox = GetComponent<TextBox>();
			// Shows the starting entry right away, so there is text to hit before the first
			// Update.
			SetText(texts["#begin"]);
			// A zero hotspot puts the click point at the texture's top-left corner.
			Cursor.SetCursor(cursorNormal, Vector2.zero, CursorMode.Auto);
		}

		/// <summary>
		/// Raised when the pointer enters.
		/// </summary>
		/// <param name="eventData">Current event.</param>
		public void OnPointerEnter(PointerEventData eventData)
		{
			// Only flags the pointer; the hover check itself waits for Update, which runs once the
			// mouse has moved.
			hasPointer = true;
		}

		/// <summary>
		/// Raised when the pointer exits.
		/// </summary>
		/// <param name="eventData">Current event.</param>
		public void OnPointerExit(PointerEventData eventData)
		{
			hasPointer = false;
			// Update skips without a pointer, so a link's hover cursor is put back here.
			hasActiveKey = false;
			Cursor.SetCursor(cursorNormal, Vector2.zero, CursorMode.Auto);
			// Forces a fresh raycast after the pointer re-enters, even if it comes back at the
			// same screen position.
			lastCursorPosition = Vector2.zero;
		}

		/// <summary>
		/// Raised when the pointer goes down.
		/// </summary>
		/// <param name="eventData">Current event.</param>
		public void OnPointerDown(PointerEventData eventData)
		{
			// Clicks outside a link do nothing. Because hasActiveKey is only set when texts holds
			// activeKey, the lookup below always finds an entry.
			if (hasActiveKey)
			{
				SetText(texts[activeKey]);
				// The text under the unmoved mouse has just changed, so this makes the next Update
				// redo the hit test instead of keeping the old hover cursor.
				lastCursorPosition = Vector2.zero;
			}
		}

		/// <summary>
		/// Updates the active meta key, if any.
		/// </summary>
		void Update()
		{
			// If no pointer or cursor didn't move, nothing happens.
			if (!hasPointer || Input.mousePosition == lastCursorPosition)
			{
				return;
			}
			// Stored before the raycast, so a miss still counts as checked and the same position
			// is not tested again.
			lastCursorPosition = Input.mousePosition;
			// Stays false when the ray misses, which clears the hover state below.
			bool didHit = false;

			// Check for overlapping text at pointer position.
			RaycastHit hit;
			// Needs a camera tagged as main and a collider at the text for the ray to hit. The
			// world-space hit point is what the TextBox uses to find the tag.
			if (Physics.Raycast(Camera.main.ScreenPointToRay(lastCursorPosition), out hit))
			{
				// For a hit on "moonless" in "<?><#moon>moonless</></>", the innermost tag is the
				// #moon one rather than the outer one, and its name is checked against the keys
				// below.
				activeKey = textBox.GetInnermostMetaTag(hit.point);
				// A name that is empty or is not a key gives no link.
				didHit = activeKey.Length > 0 && texts.ContainsKey(activeKey);
			}

			// Change cursor as appropriate.
			if (didHit && !hasActiveKey)
			{
				// Entering a link. Moving straight from one link to another keeps the hover
				// cursor, but activeKey was still updated above, so a click follows the newest
				// link.
				hasActiveKey = true;
				Cursor.SetCursor(cursorHover, Vector2.zero, CursorMode.Auto);
			}
			else if (!didHit && hasActiveKey)
			{
				// Leaving a link or missing the text turns the flag off, which also disables
				// clicks in OnPointerDown.
				hasActiveKey = false;
				Cursor.SetCursor(cursorNormal, Vector2.zero, CursorMode.Auto);
			}
		}

		/// <summary>
		/// Replace the displayed text with new text.
		/// </summary>
		/// <param name="text">New text.</param>
		void SetText(string text)
		{
			// SetText stores the markup and RenderText redraws with it; the same pair follows
			// every text change in these examples.
			textBox.SetText(text);
			textBox.RenderText();
			// The clip box is optional. When one is set, its viewport offset is reset to zero so
			// each new page starts without panning left over from the previous one.
			if (clipBox != null)
			{
				clipBox.ViewportOffsetFactor = Vector2.zero;
			}
		}
	}
}
