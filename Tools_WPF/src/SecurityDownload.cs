using System.Collections.Generic;

namespace Tools_WPF
{
    /// <summary>
    /// Classe principal contenant les valeurs de sécurité de chaque produit.<b/>
    /// Les infos de produit sont spécifques à se projet, aucune autre application ou produit ne peut utiliser ses valeurs.
    /// </summary>
    public class SecurityDownload
    {
        /// <summary>
        /// (Email du 09.02.2012) EChart Plus -> Security Status = 3023 + 5019.
        /// </summary>
        private List<TagAndSecurity> tagsAndSecurites;

        /// <summary>
        /// Contructeur.
        /// </summary>
        public SecurityDownload()
        {
            // The list must exist before setTagsAndSecurities adds to it. Every lookup relies on
            // the table being filled here, once, at construction.
            tagsAndSecurites = new List<TagAndSecurity>();
            setTagsAndSecurities();
        }

        /// <summary>
        /// Vérifie si un TagID est connu par le projet.
        /// </summary>
        /// <param name="tagID">TagID du produit</param>
        /// <returns>True, si trouvé</returns>
        public bool isTagIDExist(ushort tagID)
        {
            foreach (TagAndSecurity tag in tagsAndSecurites)
            {
                if (tag.TagID == tagID)
                    return true;
            }
            // This is a linear scan. An empty table gives false for every TagID.
            return false;
        }

        /// <summary>
        /// Retourne le security master du produit en fonction du Tag ID et de son registre.
        /// </summary>
        /// <param name="tagID">TagID du produit</param>
        /// <param name="tagIDRegister">Addresse du registre</param>
        /// <returns>la valeur sécurity master, sinon 0 si aucune correspondance</returns>
        public ushort getSecurityMasterRegisterAddress(ushort tagID, ushort tagIDRegister)
        {
            foreach (TagAndSecurity tag in tagsAndSecurites)
            {
                // Both TagID and the tag register address must match. A known TagID read at a
                // different register still returns 0.
                if (tag.TagID == tagID && tag.TagRegisterAddress == tagIDRegister)
                    return tag.SecurityMasterRegister;
            }
            return 0;
        }

        /// <summary>
        /// Retourne le security downloader du produit en fonction du Tag ID et de son registre.
        /// </summary>
        /// <param name="tagID">TagID du produit</param>
        /// <param name="tagIDRegister">Addresse du registre</param>
        /// <returns>la valeur sécurity downloader, sinon 0 si aucune correspondance</returns>
        public ushort getSecurityDownloaderRegisterAddress(ushort tagID, ushort tagIDRegister)
        {
            foreach (TagAndSecurity tag in tagsAndSecurites)
            {
                if (tag.TagID == tagID && tag.TagRegisterAddress == tagIDRegister)
                    return tag.SecurityDownloaderRegister;
            }
            return 0;
        }

        /// <summary>
        /// Execute le chargement des tag and securities.<br />
        /// ATTENTION il est important de mettre dans l'ordre suivant:<br />
        /// 1-> EAddressCode<br />
        /// 2-> SecurityMasterRegister<br />
        /// 3-> SecurityDownloaderRegister<br />
        /// 4-> TagRegisterAddress<br />
        /// 5-> Tag ID<br />
        /// Le reste peut être dans le désordre.
        /// </summary>
        private void setTagsAndSecurities()
        {
            // The constructor arguments run in the order name, TagID, EAddressCode,
            // SecurityMasterRegister, SecurityDownloaderRegister, which is the reverse of the list
            // in the summary above. Both lookups return the first entry that matches, so a
            // duplicate TagID with the same register shadows the later one.
            tagsAndSecurites.Add(new TagAndSecurity("EChart Plus", 788, 3023, 5019, 5017));
            tagsAndSecurites.Add(new TagAndSecurity("FloPro", 850, 3023, 5019, 5017));
            tagsAndSecurites.Add(new TagAndSecurity("Echart", 738, 3023, 5019, 5017));
            tagsAndSecurites.Add(new TagAndSecurity("EliteEXP", 820, 3023, 5019, 5017));

            tagsAndSecurites.Add(new TagAndSecurity("EPlusTS", 555, 3023, 5007, 5009));

            tagsAndSecurites.Add(new TagAndSecurity("MicroMVL", 628, 3023, 5019, 5017));
            tagsAndSecurites.Add(new TagAndSecurity("MicroMVG", 618, 3023, 5019, 5017));
            tagsAndSecurites.Add(new TagAndSecurity("MicroMVA", 718, 3023, 5007, 5009));
            tagsAndSecurites.Add(new TagAndSecurity("MicroMS4", 758, 3023, 5019, 5017));
            // MicroMV5 has the same TagID, 628, as MicroMVL. isTagIDExist cannot tell them apart,
            // and the first match wins for an equal tag register.
            tagsAndSecurites.Add(new TagAndSecurity("MicroMV5", 628, 3023, 5007, 5009));
            tagsAndSecurites.Add(new TagAndSecurity("MicroMG4", 708, 3023, 5007, 5009));
            tagsAndSecurites.Add(new TagAndSecurity("MicroML1", 748, 3023, 5019, 5017));
            tagsAndSecurites.Add(new TagAndSecurity("MicroML4", 768, 3023, 5019, 5017));
            // MicroMP3 and SFC500LP use another register set, 30002/4019/4017, instead of the 3023
            // family. Keep these numbers together when editing a row.
            tagsAndSecurites.Add(new TagAndSecurity("MicroMP3", 912, 30002, 4019, 4017));

            tagsAndSecurites.Add(new TagAndSecurity("EChart-Liquid", 778, 3023, 5019, 5017));
            tagsAndSecurites.Add(new TagAndSecurity("EPlus-Liquid", 798, 3023, 5019, 5017));

            tagsAndSecurites.Add(new TagAndSecurity("ELite-EXP-L1", 830, 3023, 5019, 5017));
            tagsAndSecurites.Add(new TagAndSecurity("ELite-L1", 840, 3023, 5019, 5017));

            tagsAndSecurites.Add(new TagAndSecurity("SFC500LP", 901, 30002, 4019, 4017));
            tagsAndSecurites.Add(new TagAndSecurity("SFC500S4", 902, 3023, 5019, 5017));

            // The last value here is 0, and 0 is also what both lookups return when nothing
            // matches. A caller cannot tell this entry from "not found" by the value alone.
            tagsAndSecurites.Add(new TagAndSecurity("SFC332", 111, 3023, 5007, 0));
        }
    }
}
