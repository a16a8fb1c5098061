/*
 * Builds Entity objects, either empty or by streaming an XML template file and attaching one
 * component for each recognised Component element. The three template methods share the same read
 * loop. It checks that the file exists, opens a forward-only reader with external resolution
 * disabled, jumps to the first Component element, then walks that element's sibling Component
 * elements in document order. Each type attribute is lowercased and mapped to a transform, physics
 * or steering component stored under a fixed name, and unknown types are skipped. The position
 * overloads differ only in seeding the transform component with the given vector.
 */
using System.IO;
using System.Xml;
using Base;
using Maths.Vectors;
using System;

namespace Factories
{
    public class EntityFactory
    {
        /// <summary>
        /// Returns a new Entity with no components attached.
        /// </summary>
        public static Entity create_entity()
        {
            return new Entity();
        }

        //Creates a blank entity
        public static Entity create_entity(string xmlSource)
        {
            return new Entity();
        }

        //Creates a blank entity
        public static Entity create_entity(XmlNode rootNode)
        {
            return new Entity();
        }

        //An entity factory function that creates an entity from a given template
        public static Entity create_entity_FromTemplate(string source)
        {
            Entity tempEntity = new Entity();

            // A missing path is not an error; the method falls through and returns the still-empty
            // entity.
            if (File.Exists(source))
            {
                // Setting XmlResolver to null stops the reader from fetching external DTDs or
                // entities named in the template, so only the file itself is read.
                XmlReader reader = new XmlTextReader(source) { XmlResolver = null };

                // If this is a non-empty element move on
                if ((reader.IsStartElement()) && reader.IsEmptyElement == false)
                {
                    // Look for an element 
                    reader.ReadToFollowing("Component");

                    // ReadToFollowing finds the first Component at any depth, and the loop then
                    // moves only across siblings of that element, so Component elements nested
                    // elsewhere are not visited. If there is no Component, the reader is at end of
                    // file, GetAttribute yields null and the default case ends the loop on the
                    // first pass.
                    do
                    {
                        // Lowercasing makes the type match case-insensitive, so "Physics" and
                        // "PHYSICS" both hit the physics case; no type, or no Component at all,
                        // matches none.
                        string componentType = reader.GetAttribute("type");
                        //fixes false positive and case checking
                        componentType = (componentType ?? string.Empty).ToLower();
                        switch (componentType)
                        {
                            case "transform":
                                Transform.TransformComponent tempTransform = new Transform.TransformComponent();
                                // Components are added in document order. For example, children
                                // typed Physics, Render and transform give a Physics component and
                                // then a Transform component, and Render is skipped.
                                tempEntity.add_component("Transform", tempTransform);
                                break;
                            case "physics":
                                Physics.PhysicsComponent tempPhysics = new Physics.PhysicsComponent();
                                tempEntity.add_component("Physics", tempPhysics);
                                break;
                            case "steering":
                                Steering.SteeringComponent tempSteering = new Steering.SteeringComponent();
                                tempEntity.add_component("Steering", tempSteering);
                                break;

                            // Inside a do-while, continue jumps straight to the loop condition, so
                            // an unrecognised or missing type moves on to the next sibling without
                            // adding anything.
                            default: continue;
                        }
                                      
                    } while (reader.ReadToNextSibling("Component") && reader.NodeType != XmlNodeType.EndElement);

                }
                // Closing releases the file handle that XmlTextReader opened on source.
                reader.Close();

            }

            return tempEntity;
        }


        //Creating entity with a position
        public static Entity create_entity_FromTemplate(string source, Vector position)
        {
            // Uses the same reading loop as the template method above, except that the given
            // position goes to the transform component.
            Entity tempEntity = new Entity();

            if (File.Exists(source))
            {
                XmlReader reader = new XmlTextReader(source) { XmlResolver = null };

                // If this is a non-empty element move on
                if (reader.IsStartElement() && reader.IsEmptyElement == false)
                {
                    // Look for an element 
                    reader.ReadToFollowing("Component");

                    do
                    {
                        string componentType = reader.GetAttribute("type");
                        //fixes false positive and case checking
                        componentType = (componentType ?? string.Empty).ToLower();
                        switch (componentType)
                        {
                            case "transform":
                                // The transform is built from position, so the entity starts at
                                // that point; the physics and steering components are built
                                // without it.
                                Transform.TransformComponent tempTransform = new Transform.TransformComponent(position);
                                tempEntity.add_component("Transform", tempTransform);
                                break;
                            case "physics":
                                Physics.PhysicsComponent tempPhysics = new Physics.PhysicsComponent();
                                tempEntity.add_component("Physics", tempPhysics);
                                break;
                            case "steering":
                                Steering.SteeringComponent tempSteering = new Steering.SteeringComponent();
                                tempEntity.add_component("Steering", tempSteering);
                                break;

                            default: continue;
                        }

                    } while (reader.ReadToNextSibling("Component") && reader.NodeType != XmlNodeType.EndElement);

                }
                reader.Close();

            }

            return tempEntity;
        }

        //Creating a RandomizedEntity with a position
        public static Entity create_RandomizedEntity_FromTemplate(string source, Vector position)
        {
            // Reads the template the same way as the positioned overload and builds the same
            // components, with position passed to the transform component.
            Entity tempEntity = new Entity();

            if (File.Exists(source))
            {
                XmlReader reader = new XmlTextReader(source) { XmlResolver = null };

                // If this is a non-empty element move on
                if (reader.IsStartElement() && reader.IsEmptyElement == false)
                {
                    // Look for an element 
                    reader.ReadToFollowing("Component");

                    do
                    {
                        string componentType = reader.GetAttribute("type");
                        //fixes false positive and case checking
                        componentType = (componentType ?? string.Empty).ToLower();
                        switch (componentType)
                        {
                            case "transform":
                                // As in the positioned overload, only the transform receives
                                // position, and a template without a transform entry leaves
                                // position unused.
                                Transform.TransformComponent tempTransform = new Transform.TransformComponent(position);
                                tempEntity.add_component("Transform", tempTransform);
                                break;
                            case "physics":
                                Physics.PhysicsComponent tempPhysics = new Physics.PhysicsComponent();
                                tempEntity.add_component("Physics", tempPhysics);
                                break;
                            case "steering":
                                Steering.SteeringComponent tempSteering = new Steering.SteeringComponent();
                                tempEntity.add_component("Steering", tempSteering);
                                break;

                            default: continue;
                        }

                    } while (reader.ReadToNextSibling("Component") && reader.NodeType != XmlNodeType.EndElement);

                }
                reader.Close();

            }

            return tempEntity;
        }

    }
}
