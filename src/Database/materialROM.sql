-- The materials database: the material types, in the order FormMaterial knows them by, and
-- common materials of each type.
CREATE TABLE MaterialType (
    ID INTEGER PRIMARY KEY,
    MaterialType TEXT
);

CREATE TABLE Materijali (
    MaterialID INTEGER PRIMARY KEY AUTOINCREMENT,
    MaterialName TEXT,
    CategoryName INTEGER,
    Density DOUBLE,
    YoungsModulus DOUBLE,
    LongitudinalWavesVelocity DOUBLE,
    Damping DOUBLE
);

-- 1: Young's modulus in GPa, longitudinal wave velocity in km/s, internal damping x 100.
-- 2: airflow resistance, porosity in %, structure factor.
-- 3: Young's modulus in 10^5 Pa, thickness reduction factor b0/b.
INSERT INTO MaterialType (ID, MaterialType) VALUES
    (1, 'Materiale de constructii'),
    (2, 'Materiale poroase absorbante'),
    (3, 'Straturi elastice');

INSERT INTO Materijali (MaterialName, CategoryName, Density, YoungsModulus, LongitudinalWavesVelocity, Damping) VALUES
    ('Beton armat', 1, 2400, 30, 3.5, 0.6),
    ('Zidarie din caramida plina', 1, 1800, 16, 3.0, 1.5),
    ('Beton celular autoclavizat', 1, 600, 2, 1.8, 1.0),
    ('Placa din gips-carton', 1, 850, 3.5, 2.0, 1.0),
    ('Sticla', 1, 2500, 70, 5.3, 0.3),
    ('Vata minerala de sticla', 2, 20, 10000, 99, 1.0),
    ('Vata minerala bazaltica', 2, 100, 40000, 95, 1.2),
    ('Spuma poliuretanica', 2, 30, 15000, 97, 1.5),
    ('Polistiren expandat elasticizat', 3, 15, 5, 1.1, 0),
    ('Pasla minerala', 3, 120, 3, 1.2, 0),
    ('Pluta', 3, 200, 20, 1.05, 0);
