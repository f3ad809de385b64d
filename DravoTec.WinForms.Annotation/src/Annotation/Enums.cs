/*
 * Declares five internal enumerations whose members are plain zero-based sequential slots: 36
 * drop-down host slots, 9 handles, 15 tools, and 3 each of border and scale modes. No member has
 * an explicit value.
 */
namespace DravoTec.WinForms.Annotation {
	enum DropDownHost {
		Slot00,
		Slot01,
		Slot02,
		Slot03,
		Slot04,
		Slot05,
		Slot06,
		Slot07,
		Slot08,
		Slot09,
		Slot10,
		Slot11,
		Slot12,
		Slot13,
		Slot14,
		Slot15,
		Slot16,
		Slot17,
		Slot18,
		Slot19,
		Slot20,
		Slot21,
		Slot22,
		Slot23,
		Slot24,
		Slot25,
		Slot26,
		Slot27,
		Slot28,
		Slot29,
		Slot30,
		Slot31,
		Slot32,
		Slot33,
		Slot34,
		Slot35
	}
	enum HandleKind {
		Handle0,
		Handle1,
		Handle2,
		Handle3,
		Handle4,
		Handle5,
		Handle6,
		Handle7,
		Handle8
	}
	enum ToolKind {
		Tool0,
		Tool1,
		Tool2,
		Tool3,
		Tool4,
		Tool5,
		Tool6,
		Tool7,
		Tool8,
		Tool9,
		Tool10,
		Tool11,
		Tool12,
		Tool13,
		Tool14
	}
	enum BorderMode {
		Mode0,
		Mode1,
		Mode2
	}
	enum ScaleMode {
		Scale0,
		Scale1,
		Scale2
	}
}
