CREATE TABLE IF NOT EXISTS Configuracao (
    Chave TEXT PRIMARY KEY,
    Valor TEXT
);

CREATE TABLE IF NOT EXISTS Utilizadores (
    Id INTEGER PRIMARY KEY,
    Filial TEXT
);

CREATE TABLE IF NOT EXISTS CodigosPostaisInternos (
    CodigoPostal TEXT NOT NULL,
    Filial TEXT,
    Exclusao INTEGER NOT NULL DEFAULT 0,
    Rota TEXT
);

CREATE TABLE IF NOT EXISTS ZonasDalrabex (
    CodigoPostal TEXT NOT NULL,
    Pais TEXT NOT NULL,
    CodigoDelegacao TEXT,
    CodigoPostalDelegacao TEXT,
    CodigoZona TEXT,
    NomeDelegacao TEXT,
    CidadeDelegacao TEXT,
    ZonaReparto TEXT,
    PRIMARY KEY (CodigoPostal, Pais)
);
