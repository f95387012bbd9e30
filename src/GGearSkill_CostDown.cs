/*
 * Computes resource cost reductions in two ways. An instance is bound to one resource type by its
 * constructor and returns Param1 percent of the base cost only for that type. The static overload
 * instead sums reductions from a robot's three skill slots, reading each skill's factor and Param1
 * from OriginData.
 */
using UnityEngine;

public class GGearSkill_CostDown : GGearSkill
{
    private RESOURCE_TYPE mResourceType;

    public GGearSkill_CostDown(RESOURCE_TYPE resource_type)
    {
        mResourceType = resource_type;
    }

    public override int CostDown(int base_cost, RESOURCE_TYPE resource_type)
    {
        // Example: base_cost 250 with Param1 10 gives RoundToInt(25.0) = 25; any other resource
        // type gives 0.
        return mResourceType == resource_type ? Mathf.RoundToInt(base_cost * Param1 * 0.01f) : 0;
    }

    public static int CostDown(HoldRobot robot, int base_cost, RESOURCE_TYPE resource_type)
    {
        int cost_down = 0;
        for (int i = 0; i < 3; i++)
        {
            string skillId = robot.GetSkill(i);
            // Empty slots hold the "NONE" id and are skipped, so the RobotSkills lookup only sees
            // real skill ids.
            if (skillId == "NONE") continue;

            ROBOTS_SKILL_FACTOR factor = (ROBOTS_SKILL_FACTOR)OriginData.RobotSkills[skillId].Factor;
            bool valid = false;
            // Factors other than the four SAVE_ cases leave valid false, so those skills add no
            // reduction.
            switch (factor)
            {
            case ROBOTS_SKILL_FACTOR.SAVE_NANOMACHINES:
                valid = (resource_type == RESOURCE_TYPE.NANOMACHINE);
                break;
            case ROBOTS_SKILL_FACTOR.SAVE_RAREMETALS:
                valid = (resource_type == RESOURCE_TYPE.RAREMETAL);
                break;
            case ROBOTS_SKILL_FACTOR.SAVE_PHOTONS:
                valid = (resource_type == RESOURCE_TYPE.PHOTON);
                break;
            case ROBOTS_SKILL_FACTOR.SAVE_GRAVITONS:
                valid = (resource_type == RESOURCE_TYPE.GRAVITON);
                break;
            }

            if (valid)
            {
                int param1 = OriginData.RobotSkills[skillId].Param1;
                int revamp = robot.SkillRevamp[i];
                // Each revamp level adds 10% to the skill's Param1 before rounding: Param1 20 with
                // revamp 2 passes 24 to RoundToInt100.
                param1 = GameCalc.RoundToInt100(param1 * (1 + revamp * 0.1f));
                // Each matching slot's reduction is rounded on its own, then added to the running
                // total.
                cost_down += Mathf.RoundToInt(base_cost * param1 * 0.01f);
            }
        }
        return cost_down;
    }
}
