/*
 * Runs each treatment tool through a hand-built scene: a test fills the tool's fields, sends
 * Start, then plays the engine with trigger messages carrying tagged colliders, Update calls under
 * a chosen Time.deltaTime or Input.mouseButtonUp, and clicks, checking shown objects, enabled
 * flags, positions, alphas and fill amounts after each step. Helpers build the brush, the shoe
 * panel with its nails and holes, and the mop's dirt, and one checks that a dragged tool returns
 * home on mouse-up. Most tests end with the base class's AssertToolDone.
 */
using System.Runtime.CompilerServices;
using UnityEngine;
using Xunit;

public class ToolTests : SceneTest
{
	[Fact]
	public void XRayFindsTheBoneAndTheBandageFinishesIt()
	{
		GameObject xRay = Obj();
		xRay.transform.localPosition = new Vector3(300, 100, 0);
		xRay.AddComponent<UIDragObject>();
		xRAyHandler handler = Add<xRAyHandler>(xRay);
		TweenScale scale = handler.gameObject.AddComponent<TweenScale>();
		scale.enabled = false;
		handler.arrow = Obj(active: false);
		Collider bone = Add<BoxCollider>(null, "bone");
		addBandage bandage = bone.gameObject.AddComponent<addBandage>();
		bandage.enabled = false;
		bandage.arrow = handler.arrow;
		bandage.bone = Obj(active: false);
		bandage.bandage = Obj(active: false);
		bandage.xRay = xRay;
		bandage.xRAyButton = Add<UIButton>();
		Send(handler, "Start");
		// Dragged away from its start at (300, 100); touching the bone is expected to put it back
		// there, enable the bandage and show the arrow, while the scale tween stays off.
		xRay.transform.localPosition = new Vector3(10, 10, 0);
		Send(handler, "OnTriggerEnter", bone);
		Assert.True(bandage.enabled);
		Assert.Equal(new Vector3(300, 100, 0), xRay.transform.position);
		Assert.True(xRay.GetComponent<UIDragObject>().enabled && handler.arrow.activeSelf);
		Assert.False(scale.enabled);

		Send(bandage, "OnClick");
		Assert.False(bone.gameObject.activeSelf || handler.arrow.activeSelf || xRay.activeSelf);
		Assert.True(bandage.bandage.activeSelf && bandage.bone.activeSelf);
		AssertToolDone(bandage.xRAyButton);
	}

	// A tool that started at (5, 5) and was dragged away goes back there on mouse-up.
	static void AssertMouseUpPutsBack(Component tool)
	{
		tool.transform.localPosition = new Vector3(80, 80, 0);
		// Makes GetMouseButtonUp(0) true; it stays set until the next test's base constructor
		// resets it to -1.
		Input.mouseButtonUp = 0;
		Send(tool, "Update");
		// position adds any parent's position; the sponge's parent is at the origin, so both tools
		// compare against their local (5, 5).
		Assert.Equal(new Vector3(5, 5, 0), tool.transform.position);
	}

	brushHandler Brush()
	{
		brushHandler brush = Add<brushHandler>();
		// Set before Start so that (5, 5) is the home the mouse-up check expects.
		brush.transform.localPosition = new Vector3(5, 5, 0);
		brush.mouthLarge = Obj(active: false);
		brush.brushButton = Add<UIButton>();
		brush.fillingBar = Add<UISprite>();
		Add<ParticleEmitter>(brush.gameObject);
		brush.gameObject.AddComponent<AudioSource>();
		Send(brush, "Start");
		return brush;
	}

	[Fact]
	public void BrushCleansTheTail()
	{
		brushHandler brush = Brush();
		brush.mouthLarge.SetActive(true);
		TweenRotation wag = Add<TweenRotation>();
		Collider tail = Add<BoxCollider>(wag.gameObject, "tail");
		UITexture dirt = tail.gameObject.AddComponent<UITexture>();
		ParticleEmitter particles = brush.GetComponentInChildren<ParticleEmitter>();
		AudioSource sound = brush.GetComponent<AudioSource>();
		Send(brush, "OnTriggerEnter", tail);
		Assert.True(wag.duration == 0.4f && particles.emit && sound.isPlaying);
		Send(brush, "OnTriggerExit", tail);
		// Leaving the tail undoes all three: the wag no longer lasts 0.4, and emission and sound
		// stop.
		Assert.False(wag.duration == 0.4f || particles.emit || sound.isPlaying);

		Time.deltaTime = 5;
		Send(brush, "OnTriggerStay", tail);
		// With deltaTime 5, one stay takes the dirt from 1 to 0.5 alpha and the bar from 0 to 0.5,
		// which fits 0.1 per second; the second stay finishes the tail.
		Assert.Equal(0.5f, dirt.alpha, 3);
		Assert.Equal(0.5f, brush.fillingBar.fillAmount, 3);
		Assert.True(brush.gameObject.activeSelf);
		Send(brush, "OnTriggerStay", tail);
		Assert.False(brush.gameObject.activeSelf || brush.mouthLarge.activeSelf);
		AssertToolDone(brush.brushButton);

		AssertMouseUpPutsBack(brush);
	}

	[Fact]
	public void BrushOpensTheMouthAndCleansTheTongue()
	{
		brushHandler brush = Brush();
		Collider mouth = Add<BoxCollider>(null, "mouth");
		Send(brush, "OnTriggerEnter", mouth);
		Assert.False(mouth.gameObject.activeSelf);
		Assert.True(brush.mouthLarge.activeSelf);

		Collider tongue = Add<BoxCollider>(brush.mouthLarge, "tongue");
		tongue.gameObject.AddComponent<UITexture>();
		AudioSource sound = brush.GetComponent<AudioSource>();
		Send(brush, "OnTriggerEnter", tongue);
		Assert.True(sound.isPlaying);
		// Twenty seconds cleans the tongue in one stay; this treatment ends without sparkles, and
		// leaving the tongue afterwards still stops the sound.
		Time.deltaTime = 20;
		Send(brush, "OnTriggerStay", tongue);
		Assert.False(brush.gameObject.activeSelf || brush.mouthLarge.activeSelf);
		AssertToolDone(brush.brushButton, false);
		Send(brush, "OnTriggerExit", tongue);
		Assert.False(sound.isPlaying);
	}

	GameObject shoePanel;
	GameObject nailRow;
	shoeIngredients shoe;
	hammerHandler hammer;

	// The shoe panel holds a row of nails and holes; the hammer stands on the given half of the screen.
	void Shoe(float hammerX)
	{
		shoePanel = Obj();
		nailRow = Obj(shoePanel);
		shoe = Add<shoeIngredients>();
		shoe.shoeButton = Add<UIButton>();
		shoe.hammer = Obj();
		shoe.hammer.AddComponent<UIDragObject>();
		shoe.hammer.AddComponent<TweenPosition>().enabled = false;
		shoe.hammer.transform.localPosition = new Vector3(hammerX, 0, 0);
		// The hammerHandler is on a child tagged hammer; the parent carries the drag, the move
		// tween and the half-screen x.
		hammer = Add<hammerHandler>(shoe.hammer, "hammer");
		hammer.gameObject.AddComponent<UISprite>();
		hammer.gameObject.AddComponent<BoxCollider>();
		hammer.gameObject.AddComponent<TweenRotation>().enabled = false;
		Send(shoe, "Start");
	}

	nailHandler Nail()
	{
		nailHandler nail = Add<nailHandler>(nailRow);
		nail.gameObject.AddComponent<UIDragObject>();
		nail.gameObject.AddComponent<BoxCollider>();
		nail.gameObject.AddComponent<AudioSource>();
		Add<UISprite>(nail.gameObject).spriteName = "nail1";
		return nail;
	}

	Collider Hole(float x)
	{
		Collider hole = Add<BoxCollider>(nailRow, "nailhole");
		// Holes sit at y 50 in the nail row; on the right half a nail is expected to settle 29 to
		// the right and 75 above, e.g. hole (100, 50) gives nail (129, 125).
		hole.transform.localPosition = new Vector3(x, 50, 0);
		return hole;
	}

	[Fact]
	public void SixNailsHammeredInFinishTheShoe()
	{
		Shoe(400);
		nailHandler[] nails = new nailHandler[6];
		for (int i = 0; i < 6; i++)
		{
			// The hammer's move tween stays off until the sixth nail is placed.
			Assert.False(shoe.hammer.GetComponent<TweenPosition>().enabled);
			nails[i] = Nail();
			Collider hole = Hole(100 + 10 * i);
			Send(nails[i], "OnTriggerEnter", hole);
			Assert.False(nails[i].GetComponent<UIDragObject>().enabled || hole.enabled);
			Assert.Equal(new Vector3(129 + 10 * i, 125, 0), nails[i].transform.localPosition);
			Assert.Equal(UIBasicSprite.Flip.Nothing, nails[i].GetComponentInChildren<UISprite>().flip);
		}
		Assert.True(shoe.hammer.GetComponent<TweenPosition>().enabled);

		foreach (nailHandler nail in nails)
		{
			Assert.True(shoePanel.activeSelf);
			// Hitting a nail disables its collider, switches its sprite to nail3 and leaves the
			// hammer draggable with its swing tween off; after the sixth, the panel and hammer are
			// hidden.
			Send(nail, "OnTriggerEnter", hammer.GetComponent<BoxCollider>());
			Assert.False(nail.GetComponent<BoxCollider>().enabled);
			Assert.Equal("nail3", nail.GetComponentInChildren<UISprite>().spriteName);
			Assert.True(shoe.hammer.GetComponent<UIDragObject>().enabled);
			Assert.False(hammer.GetComponent<TweenRotation>().enabled);
		}
		Assert.False(shoePanel.activeSelf || shoe.hammer.activeSelf);
		AssertToolDone(shoe.shoeButton);
	}

	[Fact]
	public void NailOnTheLeftHalfIsMirrored()
	{
		Shoe(400);
		nailHandler nail = Nail();
		nail.transform.localRotation = new Quaternion(0, 0, 0.3f, 0.95f);
		UISprite sprite = nail.GetComponentInChildren<UISprite>();
		sprite.transform.localRotation = new Quaternion(0, 0, 0.2f, 0.98f);
		// On the left half the offset is mirrored, (-100, 50) giving (-129, 125), the sprite is
		// flipped, and the z of both rotations is negated while w stays.
		Send(nail, "OnTriggerEnter", Hole(-100));
		Assert.Equal(UIBasicSprite.Flip.Horizontally, sprite.flip);
		Assert.Equal(new Quaternion(0, 0, -0.3f, 0.95f), nail.transform.localRotation);
		Assert.Equal(new Quaternion(0, 0, -0.2f, 0.98f), sprite.transform.localRotation);
		Assert.Equal(new Vector3(-129, 125, 0), nail.transform.localPosition);
	}

	[Theory]
	[InlineData(400, UIBasicSprite.Flip.Nothing, -65, 60, -90)]
	[InlineData(-400, UIBasicSprite.Flip.Horizontally, 65, -60, 90)]
	public void HammerFacesTheNailFromEitherHalf(float x, UIBasicSprite.Flip flip, float centerX, float besideX, float swingZ)
	{
		// The hammer's half decides its facing: at x 400 it is unflipped, with its collider
		// centred at (-65, 207), and swings to z -90 from x 60; at -400 each of these x values and
		// the angle change sign.
		Shoe(x);
		Send(hammer, "Update");
		Assert.Equal(flip, hammer.GetComponent<UISprite>().flip);
		Assert.Equal(new Vector3(centerX, 207, 0), hammer.GetComponent<BoxCollider>().center);
		Send(Nail(), "OnTriggerEnter", hammer.GetComponent<BoxCollider>());
		Assert.Equal(new Vector3(besideX, -75, 0), shoe.hammer.transform.localPosition);
		Assert.Equal(new Vector3(0, 0, swingZ), hammer.GetComponent<TweenRotation>().to);
	}

	[Fact]
	public void InjectionTreatsFourPimples()
	{
		GameObject syringe = Obj();
		syringe.AddComponent<UIDragObject>();
		startInjectionAnimation press = syringe.AddComponent<startInjectionAnimation>();
		injectionHandler injection = Add<injectionHandler>(syringe);
		TweenPosition push = injection.gameObject.AddComponent<TweenPosition>();
		push.enabled = false;
		injection.injectionArrow = Obj(active: false);
		injection.btnInjection = Add<UIButton>();
		Send(injection, "Start");
		Assert.True(injection.injectionArrow.activeSelf);
		Send(press, "OnClick");
		// A press before any pimple is reached leaves the push tween off.
		Assert.False(push.enabled);

		Time.deltaTime = 3;
		for (int i = 0; i < 4; i++)
		{
			syringe.SetActive(true);
			game.guiButtons.SetActive(false);
			Collider pimple = Add<BoxCollider>(null, "pimple");
			pimple.transform.localPosition = new Vector3(20 * i, 40, 0);
			pimple.gameObject.AddComponent<UISprite>();
			TweenPosition swell = pimple.gameObject.AddComponent<TweenPosition>();
			swell.enabled = false;
			Send(injection, "OnTriggerEnter", pimple);
			Assert.False(syringe.GetComponent<UIDragObject>().enabled || injection.injectionArrow.activeSelf);
			// The syringe is expected at the pimple's position plus (73, -109), e.g. pimple (20,
			// 40) gives (93, -69).
			Assert.Equal(new Vector3(20 * i + 73, -69, 0), syringe.transform.localPosition);
			Assert.True(swell.enabled);
			Send(press, "OnClick");
			Assert.True(push.enabled);
			// Tweens never run here, so a factor of 1 stands for the push having finished; Update
			// then removes the pimple, puts the syringe away and is expected to reset the factor
			// to 0.
			push.tweenFactor = 1;
			Send(injection, "Update");
			Assert.False(pimple.gameObject.activeSelf || syringe.activeSelf);
			Assert.True(syringe.GetComponent<UIDragObject>().enabled && game.guiButtons.activeSelf);
			Assert.Equal(0, push.tweenFactor);
			Assert.Equal(i == 3, game.sparkles.activeSelf);
		}
		AssertToolDone(injection.btnInjection);
	}

	mopHandler Mop()
	{
		mopHandler mop = Add<mopHandler>();
		mop.mopButton = Add<UIButton>();
		Send(mop, "Start");
		return mop;
	}

	static Collider Dirt()
	{
		Collider dirt = Add<BoxCollider>(null, "mop");
		dirt.gameObject.AddComponent<TweenPosition>().enabled = false;
		return dirt;
	}

	[Fact]
	public void MopWipesFourDirtsAway()
	{
		mopHandler mop = Mop();
		for (int i = 0; i < 4; i++)
		{
			Collider dirt = Dirt();
			// Three touches wipe one dirt; sparkles come with the fourth dirt.
			for (int touch = 0; touch < 3; touch++)
				Send(mop, "OnTriggerEnter", dirt);
			Assert.True(dirt.GetComponent<TweenPosition>().enabled);
			Assert.Equal(i == 3, game.sparkles.activeSelf);
		}
		// GameManager's buttons stay hidden until mouse-up, which puts the mop away and finishes
		// the tool.
		Assert.False(game.guiButtons.activeSelf);
		Input.mouseButtonUp = 0;
		Send(mop, "Update");
		Assert.False(mop.gameObject.activeSelf);
		AssertToolDone(mop.mopButton);
	}

	[Fact]
	public void MopMovesOnlyTheDirtOfEveryThirdTouch()
	{
		mopHandler mop = Mop();
		// One touch on each of three dirts still moves the third, so the tool counts touches
		// across dirts rather than for each dirt.
		Collider[] dirts = { Dirt(), Dirt(), Dirt() };
		foreach (Collider dirt in dirts)
			Send(mop, "OnTriggerEnter", dirt);
		Assert.False(dirts[0].GetComponent<TweenPosition>().enabled || dirts[1].GetComponent<TweenPosition>().enabled);
		Assert.True(dirts[2].GetComponent<TweenPosition>().enabled);
	}

	[Fact]
	public void OintmentSoaksInAndIsWipedOff()
	{
		GameObject tube = Obj();
		tube.transform.localPosition = new Vector3(200, 0, 0);
		tube.AddComponent<UIDragObject>();
		ointmentHandler handler = Add<ointmentHandler>(tube);
		BoxCollider nozzle = handler.gameObject.AddComponent<BoxCollider>();
		handler.ointmentParent = Obj();
		handler.ointment = Add<UITexture>(handler.ointmentParent);
		handler.ointmentUpper = Add<UISprite>(handler.ointmentParent);
		handler.ointmentUpper.gameObject.SetActive(false);
		handler.fillingBar = Add<UISprite>();
		handler.btnOintment = Add<UIButton>();
		Send(handler, "Start");
		// Start shows the upper layer fully transparent; it fills in before the lower ointment
		// starts to fade.
		Assert.True(handler.ointmentUpper.gameObject.activeSelf);
		Assert.Equal(0, handler.ointmentUpper.alpha);

		tube.transform.localPosition = new Vector3(20, 20, 0);
		Send(handler, "OnTriggerEnter", Add<BoxCollider>(null, "ointment"));
		Assert.False(nozzle.enabled);
		Time.deltaTime = 2;
		// With deltaTime 2 the upper layer reaches 0.6; the next 2 seconds take it to 1 and the
		// ointment down to 0.8, the bar showing the 0.2 that has gone, and the tube goes back to
		// (200, 0) with dragging off.
		Send(handler, "Update");
		Assert.Equal(0.6f, handler.ointmentUpper.alpha, 3);
		Assert.Equal(1, handler.ointment.alpha);
		Send(handler, "Update");
		Assert.False(tube.GetComponent<UIDragObject>().enabled);
		Assert.Equal(new Vector3(200, 0, 0), tube.transform.position);
		Assert.Equal(0.8f, handler.ointment.alpha, 3);
		Assert.Equal(1f, handler.ointmentUpper.alpha, 3);
		Assert.Equal(0.2f, handler.fillingBar.fillAmount, 3);
		Time.deltaTime = 10;
		Send(handler, "Update");
		Assert.False(tube.activeSelf || handler.ointmentParent.activeSelf);
		AssertToolDone(handler.btnOintment);
	}

	[Fact]
	public void SpongeWipesFiveDustsAway()
	{
		spongeHandler sponge = Add<spongeHandler>(Obj());
		sponge.transform.localPosition = new Vector3(5, 5, 0);
		sponge.spongeButton = Add<UIButton>();
		sponge.fillingBar = Add<UISprite>();
		Send(sponge, "Start");
		Time.deltaTime = 2;
		for (int i = 0; i < 5; i++)
		{
			Collider dust = Add<BoxCollider>(null, "dust");
			UISprite spot = dust.gameObject.AddComponent<UISprite>();
			Send(sponge, "OnTriggerStay", dust);
			// Two seconds of wiping leave a dust at alpha 0.4 and a second stay removes it; each
			// dust adds 0.24 to the bar, e.g. 0.72 after the third, and the sponge's parent stays
			// shown until the fifth.
			Assert.Equal(0.4f, spot.alpha, 3);
			Assert.True(dust.gameObject.activeSelf);
			Send(sponge, "OnTriggerStay", dust);
			Assert.False(dust.gameObject.activeSelf);
			Assert.Equal(0.24f * (i + 1), sponge.fillingBar.fillAmount, 3);
			Assert.Equal(i < 4, sponge.transform.parent.gameObject.activeSelf);
		}
		AssertToolDone(sponge.spongeButton);

		AssertMouseUpPutsBack(sponge);
	}

	[Fact]
	public void RenderQueueGoesOnACopyOfTheMaterial()
	{
		SetRenderQueue queue = Add<SetRenderQueue>();
		queue.renderQueue = 3100;
		Renderer ren = queue.gameObject.AddComponent<Renderer>();
		// The material asset that the scene would load.
		ren.sharedMaterial = (Material)RuntimeHelpers.GetUninitializedObject(typeof(Material));
		// The uninitialized object bypasses the stub's Material constructor, which needs a source;
		// this asset's queue is 2000.
		ren.sharedMaterial.renderQueue = 2000;
		Send(queue, "Start");
		Send(queue, "Update");
		Material first = ren.material;
		// Update is expected to put a separate material on renderer.material and set the queue
		// there, leaving the shared asset at 2000.
		Assert.NotSame(ren.sharedMaterial, first);
		Assert.Equal(3100, first.renderQueue);
		Assert.Equal(2000, ren.sharedMaterial.renderQueue);
		queue.renderQueue = 3200;
		Send(queue, "Update");
		// A later Update reuses the same copy and only changes its queue.
		Assert.Same(first, ren.material);
		Assert.Equal(3200, first.renderQueue);
		Send(queue, "OnDestroy");
		// OnDestroy is expected to destroy the copy, which the stub's == then reports as null.
		Assert.True(first == null);
	}
}
