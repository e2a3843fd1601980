/*
 * Exposes localised quest strings as static read-only properties, one per quest identifier and
 * field. Each getter passes a fixed key literal to Strings.Get and returns whatever that call
 * yields. The key is the text "Quests/", then the hyphenated identifier, then a suffix of _Name,
 * _Description, _Text or _Answer. No state is held here and no call order is needed, because every
 * property goes back to the shared lookup each time it is read. Callers name an entry as
 * Strings.Quests plus the property name, so a misspelt entry fails at compile time.
 */
using UnityEngine;

public static partial class Strings {
	
	public static partial class Quests {
		/// <summary>
		/// A property name is formed from its key in three steps: drop "Quests/", replace each
		/// hyphen with an underscore, and add a leading underscore, because a C# identifier may not
		/// begin with a digit. For example, the key
		/// Quests/19d54fa8-e03b-4066-8c9f-4c23624dda4d_Text becomes
		/// _19d54fa8_e03b_4066_8c9f_4c23624dda4d_Text. Only the literal reaches the lookup; the
		/// property name serves callers alone.
		/// </summary>
		public static string _19d54fa8_e03b_4066_8c9f_4c23624dda4d_Text { get { return Strings.Get("Quests/19d54fa8-e03b-4066-8c9f-4c23624dda4d_Text"); } }
		/// <summary>
		/// Only a Text entry is declared for this identifier, so code that reads an Answer property
		/// for it will not compile.
		/// </summary>
		public static string _19e78385_2585_425e_b0a3_d162d86eab21_Text { get { return Strings.Get("Quests/19e78385-2585-425e-b0a3-d162d86eab21_Text"); } }
		/// <summary>
		/// Answer and Text for the same identifier are separate properties with separate keys. Each
		/// read triggers its own Strings.Get call, and the two are never fetched together or
		/// checked against each other.
		/// </summary>
		public static string _19fa928b_7c24_429e_ac3d_6c8ae5b6a9d6_Answer { get { return Strings.Get("Quests/19fa928b-7c24-429e-ac3d-6c8ae5b6a9d6_Answer"); } }
		public static string _19fa928b_7c24_429e_ac3d_6c8ae5b6a9d6_Text { get { return Strings.Get("Quests/19fa928b-7c24-429e-ac3d-6c8ae5b6a9d6_Text"); } }
		/// <summary>
		/// An identifier can have an Answer entry without a matching Text entry, as here. The
		/// getter does not look for a partner key and returns only what Strings.Get gives for its
		/// own key.
		/// </summary>
		public static string _1a03a954_24c1_4b68_be86_3437d53e2635_Answer { get { return Strings.Get("Quests/1a03a954-24c1-4b68-be86-3437d53e2635_Answer"); } }
		public static string _1a10f076_83d1_44e3_8406_b552e70eed77_Answer { get { return Strings.Get("Quests/1a10f076-83d1-44e3-8406-b552e70eed77_Answer"); } }
		public static string _1a2356cc_7db6_449a_8266_a87db5a7d4fb_Text { get { return Strings.Get("Quests/1a2356cc-7db6-449a-8266-a87db5a7d4fb_Text"); } }
		public static string _1ae01c1b_c30a_49e7_93a6_b9536c6a3d34_Answer { get { return Strings.Get("Quests/1ae01c1b-c30a-49e7-93a6-b9536c6a3d34_Answer"); } }
		/// <summary>
		/// Name and Description are the other pair of fields. In this class every identifier with a
		/// Description also has a Name, listed directly after it. That placement follows from the
		/// ordering: entries run in ascending order of identifier text, then of suffix.
		/// </summary>
		public static string _1b527eff_1da9_4526_b870_28be8f3519d0_Description { get { return Strings.Get("Quests/1b527eff-1da9-4526-b870-28be8f3519d0_Description"); } }
		/// <summary>
		/// This getter differs from the Description getter above only in the key suffix. If the
		/// identifier is edited in one of the two literals but not the other, one quest's name and
		/// description are split across two different keys.
		/// </summary>
		public static string _1b527eff_1da9_4526_b870_28be8f3519d0_Name { get { return Strings.Get("Quests/1b527eff-1da9-4526-b870-28be8f3519d0_Name"); } }
		public static string _1b719990_ef02_4738_b746_201160aabbf4_Answer { get { return Strings.Get("Quests/1b719990-ef02-4738-b746-201160aabbf4_Answer"); } }
		public static string _1bb63f8d_fa84_4861_b70b_df6fa71748ac_Answer { get { return Strings.Get("Quests/1bb63f8d-fa84-4861-b70b-df6fa71748ac_Answer"); } }
		/// <summary>
		/// No result is cached here. Each read calls Strings.Get again, so a caller that stores the
		/// returned string keeps the text as it was at that moment, while reading the property
		/// again goes back to the lookup.
		/// </summary>
		public static string _1c21bf58_ed92_420b_9070_5cca5e3bd1e8_Text { get { return Strings.Get("Quests/1c21bf58-ed92-420b-9070-5cca5e3bd1e8_Text"); } }
		public static string _1ca539b4_5fcc_481b_85ee_89b423938bad_Text { get { return Strings.Get("Quests/1ca539b4-5fcc-481b-85ee-89b423938bad_Text"); } }
		/// <summary>
		/// The value from Strings.Get is returned unchanged. This getter adds no null check,
		/// trimming or fallback text, so any such handling belongs to Strings.Get or to the caller.
		/// </summary>
		public static string _1cb671da_3dae_43b5_aada_2fce68271dd4_Answer { get { return Strings.Get("Quests/1cb671da-3dae-43b5-aada-2fce68271dd4_Answer"); } }
		public static string _1cb9c1df_b4ad_4714_bef1_c98a33b00fb9_Answer { get { return Strings.Get("Quests/1cb9c1df-b4ad-4714-bef1-c98a33b00fb9_Answer"); } }
		public static string _1cb9c1df_b4ad_4714_bef1_c98a33b00fb9_Text { get { return Strings.Get("Quests/1cb9c1df-b4ad-4714-bef1-c98a33b00fb9_Text"); } }
		/// <summary>
		/// Worked key for this entry: "Quests/" + "1d6c3618-9e2d-4e2f-bc65-d268459ac8da" +
		/// "_Description". The matching property name replaces the four hyphens with underscores
		/// and adds a leading underscore.
		/// </summary>
		public static string _1d6c3618_9e2d_4e2f_bc65_d268459ac8da_Description { get { return Strings.Get("Quests/1d6c3618-9e2d-4e2f-bc65-d268459ac8da_Description"); } }
		public static string _1d6c3618_9e2d_4e2f_bc65_d268459ac8da_Name { get { return Strings.Get("Quests/1d6c3618-9e2d-4e2f-bc65-d268459ac8da_Name"); } }
		public static string _1d773209_889c_4139_9ba7_a02ed62d3520_Text { get { return Strings.Get("Quests/1d773209-889c-4139-9ba7-a02ed62d3520_Text"); } }
		/// <summary>
		/// The key is a compile-time string literal, so it is interned and nothing is concatenated
		/// when the property is read. The only work per access is the Strings.Get call.
		/// </summary>
		public static string _1dacbfd7_0cd3_499c_9e31_0100130baead_Answer { get { return Strings.Get("Quests/1dacbfd7-0cd3-499c-9e31-0100130baead_Answer"); } }
		public static string _1e09371c_69e0_47b7_a734_680631b27b64_Text { get { return Strings.Get("Quests/1e09371c-69e0-47b7-a734-680631b27b64_Text"); } }
		public static string _1ea5bd68_ab09_43ef_bf2d_491f06a84efa_Answer { get { return Strings.Get("Quests/1ea5bd68-ab09-43ef-bf2d-491f06a84efa_Answer"); } }
		public static string _1ea5bd68_ab09_43ef_bf2d_491f06a84efa_Text { get { return Strings.Get("Quests/1ea5bd68-ab09-43ef-bf2d-491f06a84efa_Text"); } }
		/// <summary>
		/// The properties have only a get accessor, so assigning to one, such as Strings.Quests.X =
		/// "...", is a compile error. Localised text can change only through whatever Strings.Get
		/// reads.
		/// </summary>
		public static string _1f25b1a4_ec92_4c33_88f9_52194774d1ef_Answer { get { return Strings.Get("Quests/1f25b1a4-ec92-4c33-88f9-52194774d1ef_Answer"); } }
		public static string _1f25b1a4_ec92_4c33_88f9_52194774d1ef_Text { get { return Strings.Get("Quests/1f25b1a4-ec92-4c33-88f9-52194774d1ef_Text"); } }
		public static string _1f49a369_2b42_436b_b4ac_f4cda51e2ee3_Answer { get { return Strings.Get("Quests/1f49a369-2b42-436b-b4ac-f4cda51e2ee3_Answer"); } }
		public static string _1f49a369_2b42_436b_b4ac_f4cda51e2ee3_Text { get { return Strings.Get("Quests/1f49a369-2b42-436b-b4ac-f4cda51e2ee3_Text"); } }
		/// <summary>
		/// The suffix must match the stored key exactly. The suffix in the property name and the
		/// suffix in the literal are typed separately, so a property can compile while its literal
		/// names a different field.
		/// </summary>
		public static string _20047bc1_f2f4_479b_85e7_3de16106c8e0_Text { get { return Strings.Get("Quests/20047bc1-f2f4-479b-85e7-3de16106c8e0_Text"); } }
		public static string _20278f22_b7e8_4bd9_a8bf_17d27ef9cf8a_Answer { get { return Strings.Get("Quests/20278f22-b7e8-4bd9-a8bf-17d27ef9cf8a_Answer"); } }
		public static string _20278f22_b7e8_4bd9_a8bf_17d27ef9cf8a_Text { get { return Strings.Get("Quests/20278f22-b7e8-4bd9-a8bf-17d27ef9cf8a_Text"); } }
		public static string _206ef444_d85f_4eff_8161_09914752ebb5_Answer { get { return Strings.Get("Quests/206ef444-d85f-4eff-8161-09914752ebb5_Answer"); } }
		public static string _206ef444_d85f_4eff_8161_09914752ebb5_Text { get { return Strings.Get("Quests/206ef444-d85f-4eff-8161-09914752ebb5_Text"); } }
		/// <summary>
		/// When adding an entry, put it where its identifier text sorts. That keeps the Answer and
		/// Text, or Description and Name, lines for one identifier next to each other. The order of
		/// properties has no effect on behaviour.
		/// </summary>
		public static string _20a009e2_6574_4836_bcf8_0b5cedc1af47_Answer { get { return Strings.Get("Quests/20a009e2-6574-4836-bcf8-0b5cedc1af47_Answer"); } }
		public static string _20a009e2_6574_4836_bcf8_0b5cedc1af47_Text { get { return Strings.Get("Quests/20a009e2-6574-4836-bcf8-0b5cedc1af47_Text"); } }
		public static string _218bbe9e_e2df_44f4_ad21_80ab6fae3654_Answer { get { return Strings.Get("Quests/218bbe9e-e2df-44f4-ad21-80ab6fae3654_Answer"); } }
		public static string _21d3a763_25d9_4d25_a163_0174d1851a36_Text { get { return Strings.Get("Quests/21d3a763-25d9-4d25-a163-0174d1851a36_Text"); } }
		public static string _21d7d883_7539_4ef5_a91c_9fa1840a1a01_Text { get { return Strings.Get("Quests/21d7d883-7539-4ef5-a91c-9fa1840a1a01_Text"); } }
		public static string _22b052ae_35d9_44e4_8128_d91d4311f252_Answer { get { return Strings.Get("Quests/22b052ae-35d9-44e4-8128-d91d4311f252_Answer"); } }
		public static string _22dfaf7f_b096_42e4_b66b_896595a4d3b6_Text { get { return Strings.Get("Quests/22dfaf7f-b096-42e4-b66b-896595a4d3b6_Text"); } }
		/// <summary>
		/// Another Answer and Text pair. Both literals must carry exactly the same identifier,
		/// character for character, for the two strings to belong to one quest in the lookup.
		/// </summary>
		public static string _231e00e1_a806_4178_9ebb_354206558408_Answer { get { return Strings.Get("Quests/231e00e1-a806-4178-9ebb-354206558408_Answer"); } }
		public static string _231e00e1_a806_4178_9ebb_354206558408_Text { get { return Strings.Get("Quests/231e00e1-a806-4178-9ebb-354206558408_Text"); } }
		public static string _2343748f_54e0_4cc3_8ba7_401b3feba4cf_Text { get { return Strings.Get("Quests/2343748f-54e0-4cc3-8ba7-401b3feba4cf_Text"); } }
		public static string _23bca5c9_934b_49b2_8615_bb340639aaf6_Answer { get { return Strings.Get("Quests/23bca5c9-934b-49b2-8615-bb340639aaf6_Answer"); } }
		public static string _23bca5c9_934b_49b2_8615_bb340639aaf6_Text { get { return Strings.Get("Quests/23bca5c9-934b-49b2-8615-bb340639aaf6_Text"); } }
		/// <summary>
		/// Another Answer with no Text declared under the same identifier in this class. Callers
		/// that expect both fields must not assume a Text property exists for every Answer.
		/// </summary>
		public static string _26e421a5_4c8b_4b04_b1cb_f9b4b58debe1_Answer { get { return Strings.Get("Quests/26e421a5-4c8b-4b04-b1cb-f9b4b58debe1_Answer"); } }
		public static string _27281f8c_fc9d_4f47_bb67_4105ecf0d930_Text { get { return Strings.Get("Quests/27281f8c-fc9d-4f47-bb67-4105ecf0d930_Text"); } }
		public static string _27596959_1092_4adf_ba6a_839404c2fbc4_Text { get { return Strings.Get("Quests/27596959-1092-4adf-ba6a-839404c2fbc4_Text"); } }
		public static string _27a2f3da_2e1a_408f_8a68_808a1e09565c_Text { get { return Strings.Get("Quests/27a2f3da-2e1a-408f-8a68-808a1e09565c_Text"); } }
		public static string _284d5aee_2d24_4990_ad58_bc55f1e13c5e_Text { get { return Strings.Get("Quests/284d5aee-2d24-4990-ad58-bc55f1e13c5e_Text"); } }
		/// <summary>
		/// Identifiers keep the 8-4-4-4-12 hexadecimal grouping in both the key and the property
		/// name. Only the separator changes, which is what lets a property name be mapped back to
		/// its key by hand.
		/// </summary>
		public static string _2984486a_d3bf_4887_a769_f220f8fb6580_Text { get { return Strings.Get("Quests/2984486a-d3bf-4887-a769-f220f8fb6580_Text"); } }
		public static string _29863f13_05b8_4658_8704_958be6dcded6_Text { get { return Strings.Get("Quests/29863f13-05b8-4658-8704-958be6dcded6_Text"); } }
		public static string _29b43491_379e_4d69_8bd7_1be3fec656d3_Text { get { return Strings.Get("Quests/29b43491-379e-4d69-8bd7-1be3fec656d3_Text"); } }
		public static string _2ac6bca2_304c_42e1_b1bb_840ab260d840_Text { get { return Strings.Get("Quests/2ac6bca2-304c-42e1-b1bb-840ab260d840_Text"); } }
		public static string _2afa5601_0099_4801_9b4f_8685f3fe8188_Answer { get { return Strings.Get("Quests/2afa5601-0099-4801-9b4f-8685f3fe8188_Answer"); } }
		/// <summary>
		/// Each getter is a separate static property, so the class exposes as many members as there
		/// are keys. Listing them all would need reflection, because no collection of keys is kept
		/// here.
		/// </summary>
		public static string _2b259f4b_85f5_42a6_99e0_3602be942e42_Answer { get { return Strings.Get("Quests/2b259f4b-85f5-42a6-99e0-3602be942e42_Answer"); } }
		public static string _2b64afcd_59b0_407e_957e_775189a5a0fb_Text { get { return Strings.Get("Quests/2b64afcd-59b0-407e-957e-775189a5a0fb_Text"); } }
		public static string _2bf09630_4418_4e8f_ad29_d903d9354ad3_Answer { get { return Strings.Get("Quests/2bf09630-4418-4e8f-ad29-d903d9354ad3_Answer"); } }
		public static string _2c261e75_cde1_4860_b446_4ae442a91ffc_Answer { get { return Strings.Get("Quests/2c261e75-cde1-4860-b446-4ae442a91ffc_Answer"); } }
		public static string _2cce1aed_2e81_4e6a_b3c0_b4313ecf413e_Answer { get { return Strings.Get("Quests/2cce1aed-2e81-4e6a-b3c0-b4313ecf413e_Answer"); } }
		public static string _2cdd4262_aee3_482c_9cfb_6ca473f331e6_Text { get { return Strings.Get("Quests/2cdd4262-aee3-482c-9cfb-6ca473f331e6_Text"); } }
		public static string _2e1c85c3_ee7f_45c2_918d_6fb523f0fbd0_Answer { get { return Strings.Get("Quests/2e1c85c3-ee7f-45c2-918d-6fb523f0fbd0_Answer"); } }
		/// <summary>
		/// The Description entry for this identifier; its Name follows on the next line. Both go
		/// through the same Strings.Get call with different suffixes.
		/// </summary>
		public static string _2e401bb4_3a9f_445f_8dfa_c9fbd0731f4e_Description { get { return Strings.Get("Quests/2e401bb4-3a9f-445f-8dfa-c9fbd0731f4e_Description"); } }
		public static string _2e401bb4_3a9f_445f_8dfa_c9fbd0731f4e_Name { get { return Strings.Get("Quests/2e401bb4-3a9f-445f-8dfa-c9fbd0731f4e_Name"); } }
		public static string _2ed3fa73_e692_4aa6_b14d_bcf651dc2851_Text { get { return Strings.Get("Quests/2ed3fa73-e692-4aa6-b14d-bcf651dc2851_Text"); } }
		public static string _2ee84eda_da10_47dc_b7f5_644710827183_Answer { get { return Strings.Get("Quests/2ee84eda-da10-47dc-b7f5-644710827183_Answer"); } }
		public static string _2ee84eda_da10_47dc_b7f5_644710827183_Text { get { return Strings.Get("Quests/2ee84eda-da10-47dc-b7f5-644710827183_Text"); } }
		public static string _2f401de9_fa30_44fc_a88d_5a5c3c38081d_Answer { get { return Strings.Get("Quests/2f401de9-fa30-44fc-a88d-5a5c3c38081d_Answer"); } }
		public static string _2fda2e9d_92b0_4ccd_b853_a6ce6e778072_Answer { get { return Strings.Get("Quests/2fda2e9d-92b0-4ccd-b853-a6ce6e778072_Answer"); } }
		public static string _2fda2e9d_92b0_4ccd_b853_a6ce6e778072_Text { get { return Strings.Get("Quests/2fda2e9d-92b0-4ccd-b853-a6ce6e778072_Text"); } }
		/// <summary>
		/// Reading this property has no side effect within this class: no field is set and no
		/// counter changes. Reading it any number of times in any order gives the same result
		/// whenever Strings.Get does.
		/// </summary>
		public static string _30559332_5c01_4b49_a521_daf7a2f93ca9_Text { get { return Strings.Get("Quests/30559332-5c01-4b49-a521-daf7a2f93ca9_Text"); } }
		public static string _3116e2ab_c435_4da3_856d_7d07eb038889_Text { get { return Strings.Get("Quests/3116e2ab-c435-4da3-856d-7d07eb038889_Text"); } }
		public static string _312fcb6c_80b1_46d3_b978_4d47541bfeba_Description { get { return Strings.Get("Quests/312fcb6c-80b1-46d3-b978-4d47541bfeba_Description"); } }
		public static string _312fcb6c_80b1_46d3_b978_4d47541bfeba_Name { get { return Strings.Get("Quests/312fcb6c-80b1-46d3-b978-4d47541bfeba_Name"); } }
		public static string _31a88582_622b_4c6c_9e38_9b7a3f051e05_Text { get { return Strings.Get("Quests/31a88582-622b-4c6c-9e38-9b7a3f051e05_Text"); } }
		/// <summary>
		/// The answer and question text for this identifier are two independent reads. If they are
		/// shown together, a language change between the two reads could leave them in different
		/// languages, since neither getter holds a value.
		/// </summary>
		public static string _332b2140_a261_4c3e_bd05_63424ba61e02_Answer { get { return Strings.Get("Quests/332b2140-a261-4c3e-bd05-63424ba61e02_Answer"); } }
		public static string _332b2140_a261_4c3e_bd05_63424ba61e02_Text { get { return Strings.Get("Quests/332b2140-a261-4c3e-bd05-63424ba61e02_Text"); } }
		public static string _339fc4ed_875d_43d7_b83d_ebbcc43be2f8_Answer { get { return Strings.Get("Quests/339fc4ed-875d-43d7-b83d-ebbcc43be2f8_Answer"); } }
		public static string _34d75884_50e1_4113_878e_42cbe9dc7dda_Text { get { return Strings.Get("Quests/34d75884-50e1-4113-878e-42cbe9dc7dda_Text"); } }
		/// <summary>
		/// Worked key: "Quests/" + "351f8c32-5d53-4ea6-9d0b-62d612510693" + "_Description". The
		/// Name on the next line uses the same middle part with "_Name".
		/// </summary>
		public static string _351f8c32_5d53_4ea6_9d0b_62d612510693_Description { get { return Strings.Get("Quests/351f8c32-5d53-4ea6-9d0b-62d612510693_Description"); } }
		public static string _351f8c32_5d53_4ea6_9d0b_62d612510693_Name { get { return Strings.Get("Quests/351f8c32-5d53-4ea6-9d0b-62d612510693_Name"); } }
		public static string _356e6a10_bc89_4dc0_90a5_faca34e3b3b8_Text { get { return Strings.Get("Quests/356e6a10-bc89-4dc0-90a5-faca34e3b3b8_Text"); } }
		public static string _37263b47_674f_4f02_876a_4b0f84ee1929_Text { get { return Strings.Get("Quests/37263b47-674f-4f02-876a-4b0f84ee1929_Text"); } }
		public static string _37dfebf1_143a_4bca_abf0_420cfd4ebe26_Answer { get { return Strings.Get("Quests/37dfebf1-143a-4bca-abf0-420cfd4ebe26_Answer"); } }
		public static string _37eda521_bc4a_4580_96db_53546149d026_Answer { get { return Strings.Get("Quests/37eda521-bc4a-4580-96db-53546149d026_Answer"); } }
		/// <summary>
		/// An identifier with both fields lists Answer before Text, because "Answer" sorts before
		/// "Text". Both lines remain independent getters.
		/// </summary>
		public static string _3b0a7555_823c_4831_a588_9c0be6fe9f48_Answer { get { return Strings.Get("Quests/3b0a7555-823c-4831-a588-9c0be6fe9f48_Answer"); } }
		public static string _3b0a7555_823c_4831_a588_9c0be6fe9f48_Text { get { return Strings.Get("Quests/3b0a7555-823c-4831-a588-9c0be6fe9f48_Text"); } }
		public static string _3b1fbef7_f323_4ef5_b7e8_5ee600a5ff4a_Answer { get { return Strings.Get("Quests/3b1fbef7-f323-4ef5-b7e8-5ee600a5ff4a_Answer"); } }
		public static string _3b5cc336_e716_4134_a8b3_788f3c29ea45_Answer { get { return Strings.Get("Quests/3b5cc336-e716-4134-a8b3-788f3c29ea45_Answer"); } }
		public static string _3babae10_62b8_4e59_a1ac_5aa59d218d2a_Answer { get { return Strings.Get("Quests/3babae10-62b8-4e59-a1ac-5aa59d218d2a_Answer"); } }
		/// <summary>
		/// Each literal includes the full "Quests/" prefix, so the key passed to Strings.Get is the
		/// complete string and no prefix is added elsewhere in this class.
		/// </summary>
		public static string _3babae10_62b8_4e59_a1ac_5aa59d218d2a_Text { get { return Strings.Get("Quests/3babae10-62b8-4e59-a1ac-5aa59d218d2a_Text"); } }
		public static string _3eba4885_f2ae_49ca_9b3e_a11e17a05edc_Text { get { return Strings.Get("Quests/3eba4885-f2ae-49ca-9b3e-a11e17a05edc_Text"); } }
		public static string _3f7d16c3_550f_49f9_9450_4a5f1a1e70f0_Answer { get { return Strings.Get("Quests/3f7d16c3-550f-49f9-9450-4a5f1a1e70f0_Answer"); } }
		public static string _3faa6785_14b4_4f2e_8442_d8e7dcc5077a_Text { get { return Strings.Get("Quests/3faa6785-14b4-4f2e-8442-d8e7dcc5077a_Text"); } }
		public static string _3fe61efe_34f9_4c31_b287_b5721f798197_Answer { get { return Strings.Get("Quests/3fe61efe-34f9-4c31-b287-b5721f798197_Answer"); } }
		public static string _3fe61efe_34f9_4c31_b287_b5721f798197_Text { get { return Strings.Get("Quests/3fe61efe-34f9-4c31-b287-b5721f798197_Text"); } }
		public static string _40358f5d_2ea7_42d6_85ec_b2d6a7ef1292_Text { get { return Strings.Get("Quests/40358f5d-2ea7-42d6-85ec-b2d6a7ef1292_Text"); } }
		public static string _40b8167b_512a_4a62_8146_c87f0fead4ba_Text { get { return Strings.Get("Quests/40b8167b-512a-4a62-8146-c87f0fead4ba_Text"); } }
		/// <summary>
		/// Another Description and Name pair. A quest's display name and its description come from
		/// two lookups, and neither getter checks that the other key exists.
		/// </summary>
		public static string _424264e9_9ffc_48d0_b52f_1c87069fc7ca_Description { get { return Strings.Get("Quests/424264e9-9ffc-48d0-b52f-1c87069fc7ca_Description"); } }
		public static string _424264e9_9ffc_48d0_b52f_1c87069fc7ca_Name { get { return Strings.Get("Quests/424264e9-9ffc-48d0-b52f-1c87069fc7ca_Name"); } }
		public static string _4300b449_27d5_4405_a2b4_3fa134155909_Answer { get { return Strings.Get("Quests/4300b449-27d5-4405-a2b4-3fa134155909_Answer"); } }
		public static string _44433949_fddf_46f4_8e40_7027dcd5cd8e_Answer { get { return Strings.Get("Quests/44433949-fddf-46f4-8e40-7027dcd5cd8e_Answer"); } }
		public static string _44433949_fddf_46f4_8e40_7027dcd5cd8e_Text { get { return Strings.Get("Quests/44433949-fddf-46f4-8e40-7027dcd5cd8e_Text"); } }
		/// <summary>
		/// Answer and Text for one identifier. Changing the identifier in only one of the two
		/// literals would split them across keys.
		/// </summary>
		public static string _455744d8_0a40_4b88_bc57_d454384206af_Answer { get { return Strings.Get("Quests/455744d8-0a40-4b88-bc57-d454384206af_Answer"); } }
		public static string _455744d8_0a40_4b88_bc57_d454384206af_Text { get { return Strings.Get("Quests/455744d8-0a40-4b88-bc57-d454384206af_Text"); } }
		public static string _45c1d074_396b_447a_99c6_c9ed3b025806_Answer { get { return Strings.Get("Quests/45c1d074-396b-447a-99c6-c9ed3b025806_Answer"); } }
		public static string _45c1d074_396b_447a_99c6_c9ed3b025806_Text { get { return Strings.Get("Quests/45c1d074-396b-447a-99c6-c9ed3b025806_Text"); } }
		public static string _45e6e1c6_ce70_4f5f_b6e8_e443316b27f1_Text { get { return Strings.Get("Quests/45e6e1c6-ce70-4f5f-b6e8-e443316b27f1_Text"); } }
		public static string _4617a56f_80e5_4afb_aaef_94a563a37ed2_Answer { get { return Strings.Get("Quests/4617a56f-80e5-4afb-aaef-94a563a37ed2_Answer"); } }
		public static string _4617a56f_80e5_4afb_aaef_94a563a37ed2_Text { get { return Strings.Get("Quests/4617a56f-80e5-4afb-aaef-94a563a37ed2_Text"); } }
		/// <summary>
		/// The property type is string, so callers get exactly what Strings.Get returns, with no
		/// wrapper or formatting applied by this getter.
		/// </summary>
		public static string _4626b422_56a0_420c_9083_fc441b86e83a_Text { get { return Strings.Get("Quests/4626b422-56a0-420c-9083-fc441b86e83a_Text"); } }
		public static string _465a9d09_a48f_43b0_a145_6e7d9ab602b1_Answer { get { return Strings.Get("Quests/465a9d09-a48f-43b0-a145-6e7d9ab602b1_Answer"); } }
		public static string _465a9d09_a48f_43b0_a145_6e7d9ab602b1_Text { get { return Strings.Get("Quests/465a9d09-a48f-43b0-a145-6e7d9ab602b1_Text"); } }
		public static string _46d37afb_4cb4_4701_8acd_ccfde823e244_Answer { get { return Strings.Get("Quests/46d37afb-4cb4-4701-8acd-ccfde823e244_Answer"); } }
		public static string _46d37afb_4cb4_4701_8acd_ccfde823e244_Text { get { return Strings.Get("Quests/46d37afb-4cb4-4701-8acd-ccfde823e244_Text"); } }
		public static string _47096ab7_165b_471a_ad66_0a00b92315fe_Answer { get { return Strings.Get("Quests/47096ab7-165b-471a-ad66-0a00b92315fe_Answer"); } }
		public static string _47096ab7_165b_471a_ad66_0a00b92315fe_Text { get { return Strings.Get("Quests/47096ab7-165b-471a-ad66-0a00b92315fe_Text"); } }
		public static string _47e1b070_9aab_403a_8a64_72de9d2140ef_Text { get { return Strings.Get("Quests/47e1b070-9aab-403a-8a64-72de9d2140ef_Text"); } }
		public static string _481532d6_7890_4041_b331_eb0521a86ea1_Answer { get { return Strings.Get("Quests/481532d6-7890-4041-b331-eb0521a86ea1_Answer"); } }
		public static string _481532d6_7890_4041_b331_eb0521a86ea1_Text { get { return Strings.Get("Quests/481532d6-7890-4041-b331-eb0521a86ea1_Text"); } }
		/// <summary>
		/// This Answer entry has no matching Text property in this class. The getter pattern is the
		/// same as for paired entries.
		/// </summary>
		public static string _49692589_f4a8_4c31_b355_e75eef396be2_Answer { get { return Strings.Get("Quests/49692589-f4a8-4c31-b355-e75eef396be2_Answer"); } }
		public static string _4a464840_c586_46d2_9fce_7602a697a9ee_Answer { get { return Strings.Get("Quests/4a464840-c586-46d2-9fce-7602a697a9ee_Answer"); } }
		public static string _4a7896fa_a31b_4796_944d_ebc682d4b14b_Text { get { return Strings.Get("Quests/4a7896fa-a31b-4796-944d-ebc682d4b14b_Text"); } }
		public static string _4a830640_f25b_4f14_aff3_8ff4228d4c20_Text { get { return Strings.Get("Quests/4a830640-f25b-4f14-aff3-8ff4228d4c20_Text"); } }
		public static string _4ac806ce_8ff9_4fe4_8a69_8114dea83f3b_Answer { get { return Strings.Get("Quests/4ac806ce-8ff9-4fe4-8a69-8114dea83f3b_Answer"); } }
		public static string _4b303b18_ae55_433c_800a_2e1f3f678352_Text { get { return Strings.Get("Quests/4b303b18-ae55-433c-800a-2e1f3f678352_Text"); } }
		public static string _4cee06af_ba68_452a_8072_27f3e7e0754c_Text { get { return Strings.Get("Quests/4cee06af-ba68-452a-8072-27f3e7e0754c_Text"); } }
		/// <summary>
		/// Description and Name for one identifier, listed with Description first. Callers that
		/// show both must read the two properties separately.
		/// </summary>
		public static string _4d373356_5a9e_40f0_b197_b74ba8bde674_Description { get { return Strings.Get("Quests/4d373356-5a9e-40f0-b197-b74ba8bde674_Description"); } }
		public static string _4d373356_5a9e_40f0_b197_b74ba8bde674_Name { get { return Strings.Get("Quests/4d373356-5a9e-40f0-b197-b74ba8bde674_Name"); } }
		public static string _4e00c6c3_dbc7_4b20_a1ce_9a943955ebbd_Text { get { return Strings.Get("Quests/4e00c6c3-dbc7-4b20-a1ce-9a943955ebbd_Text"); } }
		public static string _4f275d70_c81d_43f3_bc4b_00cc5f34d5da_Text { get { return Strings.Get("Quests/4f275d70-c81d-43f3-bc4b-00cc5f34d5da_Text"); } }
		/// <summary>
		/// The key and the property name are kept in step by hand: the literal holds hyphens, the
		/// name holds underscores. A mismatch still compiles, so it is not caught at build time.
		/// </summary>
		public static string _4fb89b17_5ebd_4fa4_bc7d_09887f09995d_Answer { get { return Strings.Get("Quests/4fb89b17-5ebd-4fa4-bc7d-09887f09995d_Answer"); } }
		public static string _4fb89b17_5ebd_4fa4_bc7d_09887f09995d_Text { get { return Strings.Get("Quests/4fb89b17-5ebd-4fa4-bc7d-09887f09995d_Text"); } }
		public static string _4ff6d3dc_00be_4fd1_a820_03729df18ea3_Text { get { return Strings.Get("Quests/4ff6d3dc-00be-4fd1-a820-03729df18ea3_Text"); } }
		public static string _503d7a2d_5532_4544_a932_17cde0a1d4d9_Text { get { return Strings.Get("Quests/503d7a2d-5532-4544-a932-17cde0a1d4d9_Text"); } }
		public static string _505c065a_cff2_4f36_8103_bf9e38ce43db_Text { get { return Strings.Get("Quests/505c065a-cff2-4f36-8103-bf9e38ce43db_Text"); } }
		/// <summary>
		/// Static getters such as this one need no setup call before use. They can be read as soon
		/// as the type is accessible, as long as Strings.Get can answer at that point.
		/// </summary>
		public static string _506c6dd4_3e96_40e9_9b60_2469c6ccfc20_Answer { get { return Strings.Get("Quests/506c6dd4-3e96-40e9-9b60-2469c6ccfc20_Answer"); } }
		public static string _50b00ac2_bc47_44ac_b5a1_64e6509f42b4_Answer { get { return Strings.Get("Quests/50b00ac2-bc47-44ac-b5a1-64e6509f42b4_Answer"); } }
		public static string _51bba478_0344_49d1_94e1_782250a7b4f2_Answer { get { return Strings.Get("Quests/51bba478-0344-49d1-94e1-782250a7b4f2_Answer"); } }
		public static string _51f65fae_8209_492c_93e6_28f64d107d8f_Answer { get { return Strings.Get("Quests/51f65fae-8209-492c-93e6-28f64d107d8f_Answer"); } }
		/// <summary>
		/// Another Answer and Text pair. Each literal ends in its own field suffix, which is the
		/// only difference between the two keys.
		/// </summary>
		public static string _5246229f_6469_412c_b603_f3ba36be4e0c_Answer { get { return Strings.Get("Quests/5246229f-6469-412c-b603-f3ba36be4e0c_Answer"); } }
		public static string _5246229f_6469_412c_b603_f3ba36be4e0c_Text { get { return Strings.Get("Quests/5246229f-6469-412c-b603-f3ba36be4e0c_Text"); } }
		public static string _525319e1_8428_47e4_b935_e2e90c25d5f3_Answer { get { return Strings.Get("Quests/525319e1-8428-47e4-b935-e2e90c25d5f3_Answer"); } }
		public static string _5297a279_58e9_4b85_98b7_e65f74d13bbb_Answer { get { return Strings.Get("Quests/5297a279-58e9-4b85-98b7-e65f74d13bbb_Answer"); } }
		public static string _5297a279_58e9_4b85_98b7_e65f74d13bbb_Text { get { return Strings.Get("Quests/5297a279-58e9-4b85-98b7-e65f74d13bbb_Text"); } }
		/// <summary>
		/// This is the last entry in this class, following the same rule as the rest: "Quests/"
		/// plus the hyphenated identifier plus "_Text" is passed to Strings.Get, and the result is
		/// returned as is.
		/// </summary>
		public static string _52e162a3_450c_45cb_8b07_e55354041aeb_Text { get { return Strings.Get("Quests/52e162a3-450c-45cb-8b07-e55354041aeb_Text"); } }
	}
}
